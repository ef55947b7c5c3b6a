/*
 * Checks user credentials against user_login, puts the matching user_id in session as "uid" and
 * returns to the home page. Page_Load opens the connection first, and login_user_Click relies on
 * it because Load runs before click events.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;

public partial class login : System.Web.UI.Page
{
    SqlConnection con;
    SqlDataAdapter da;
    DataTable dt;
    protected void Page_Load(object sender, EventArgs e)
    {
        con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
        con.Open();
    }
    protected void login_user_Click(object sender, EventArgs e)
    {
        string str = "select * from user_login where user_id=@user_id and password=@password";
        SqlDataAdapter da = new SqlDataAdapter(str, con);
        da.SelectCommand.Parameters.AddWithValue("@user_id", uid.Text);
        // The password parameter is PasswordHash.Compute over the id and password, matching how
        // newuser.aspx stores it.
        da.SelectCommand.Parameters.AddWithValue("@password", PasswordHash.Compute(uid.Text, pass.Text));
        DataTable dt = new DataTable();
        da.Fill(dt);
         // Any match signs in, and only the first row's user_id is kept.
         if (dt.Rows.Count > 0)
        {
                Session["uid"] = dt.Rows[0]["user_id"].ToString();
                Response.Redirect("index.aspx");
        }
           
        else
        {
            Response.Write("Username & Password invalid ");
        }
    }
}
