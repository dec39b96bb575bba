/*
 * Lists every article in the news database as a scrolling row of links, each pointing to
 * default3.aspx with the article id in the x query parameter, and writes that markup into the n
 * element when the page loads.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Default2 : System.Web.UI.Page, IRequiresSessionState
{
  protected HtmlGenericControl n;

  protected DefaultProfile Profile
  {
    get
    {
      return (DefaultProfile)(this.Context.Profile);
    }
  }

  protected HttpApplication ApplicationInstance
  {
    get
    {
      return this.Context.ApplicationInstance;
    }
  }

  protected void Page_Load(object sender, EventArgs e)
  {
    string sqlString = "server=.;uid=mirilor_admin;pwd=<password>;database=mirilor_news";
    string txt = "";
    using (SqlConnection conn = new SqlConnection(sqlString))
    {
      conn.Open();
      SqlCommand sqlcmd = new SqlCommand("select id,title from articles", conn);
      using (var reader = sqlcmd.ExecuteReader())
      {
        while (reader.Read())
        {
          // The id is URL-encoded for the query string and then attribute-encoded for the href,
          // while the title is HTML-encoded; id 7 with title A&B gives a link to default3.aspx?x=7
          // showing A&amp;B.
          txt = txt + "<a href=\"default3.aspx?x=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(Convert.ToString(reader["id"]))) + "\">" + HttpUtility.HtmlEncode(Convert.ToString(reader["title"])) + "</a>  &nbsp;&nbsp;&nbsp;";
        }
      }
    }
    // With no rows txt stays empty, so an empty marquee is written; hovering stops the scroll and
    // leaving restarts it.
    n.InnerHtml = "<marquee  id=news onmouseover=news.stop(); onmouseout=news.start();>" + txt + "</marquee>";
  }
}
