/*
 * Lets a signed-in user choose a card from a grid and hands it to send_card.aspx through session
 * keys c_id, cover and inside.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;


public partial class newcards : System.Web.UI.Page
{

    SqlConnection con;
    SqlDataAdapter da;
    DataTable dt;
    protected void Page_Load(object sender, EventArgs e)
    {

        con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
        con.Open();
    }
    protected void gv_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Response.Redirect ends the request here, so anonymous users never store a card choice.
        if (Session["uid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        string gvcmd = e.CommandArgument.ToString();
        Session["c_id"] = gvcmd;

        GridViewRow gr = (GridViewRow)((Control)e.CommandSource).NamingContainer;
        string cover = gr.Cells[1].Text;
        string inside = gr.Cells[2].Text;
        Session["cover"] = cover;
        Session["inside"] = inside;
        Response.Redirect("send_card.aspx");
    }
}
