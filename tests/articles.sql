insert into articles values (1, 'Rates & <b>', 'Up.', 'blank.png'), (2, 'Rain', 'Wet.', 'blank.png');
