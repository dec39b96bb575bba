create table articles (id int primary key, title nvarchar(200), details ntext, photo nvarchar(200));
