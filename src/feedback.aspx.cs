/*
 * Saves a visitor's name, email and comment as a feedback row, using the connection Page_Load
 * opened before the click handler runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;

public partial class feedback : System.Web.UI.Page
{
    SqlConnection con;
    SqlCommand sc;
    protected void Page_Load(object sender, EventArgs e)
    {
        con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
        con.Open();
    }
    protected void btn_post_Click(object sender, EventArgs e)
    {
        // user_id is always the literal 'abc'; only name, email and comment come from the form.
        sc = new SqlCommand("insert into feedback(user_id,user_name,email_id,comment) values('abc',@user_name,@email_id,@comment)", con);
        sc.Parameters.AddWithValue("@user_name", nm.Text);
        sc.Parameters.AddWithValue("@email_id", eid.Text);
        sc.Parameters.AddWithValue("@comment", cmmnt.Text);
        sc.ExecuteNonQuery();    
    }
}
