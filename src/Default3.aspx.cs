/*
 * Shows one article chosen by the x request value that Default2's links carry: it looks up the row
 * with that id and appends its title, details and a 200-by-200 photo into the art element.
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

public class Default3 : System.Web.UI.Page, IRequiresSessionState
{
  protected HtmlGenericControl art;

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
    using (SqlConnection conn = new SqlConnection(sqlString))
    {
      conn.Open();
      SqlCommand sqlcmd = new SqlCommand("select * from articles where id=@id", conn);
      // When x is absent the parameter is sent as DBNull, so the id comparison matches no row and
      // art stays unchanged.
      sqlcmd.Parameters.AddWithValue("@id", (object)Request.Params["x"] ?? DBNull.Value);
      using (var reader = sqlcmd.ExecuteReader())
      {
        // Every matching row appends another block, so several rows with one id would all be shown
        // in turn.
        while (reader.Read())
        {
          art.InnerHtml = art.InnerHtml + "<b>" + HttpUtility.HtmlEncode(Convert.ToString(reader["Title"])) + "</b><br>";
          art.InnerHtml = art.InnerHtml + HttpUtility.HtmlEncode(Convert.ToString(reader["Details"])) + "</br>";
          // The photo value is used as a file name under images/ and is attribute-encoded before
          // it goes into src.
          art.InnerHtml = art.InnerHtml + "<img src=\"images/" + HttpUtility.HtmlAttributeEncode(Convert.ToString(reader["photo"])) + "\" height=200 width=200 /><br>";
        }
      }
    }
  }
}
