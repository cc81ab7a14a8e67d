/*
 * Builds a three-level tree on demand: the root is filled with customers, each customer with its
 * challans and each challan with its items. Each level is filled only when the TreeView raises
 * TreeNodePopulate for an expanded node. The handler dispatches on the node's depth to one loader.
 * That loader calls a stored procedure through the shared dbobj, passing the parent node's Value
 * as the key. The loader then adds child nodes whose Value carries the id for the next level down.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MasterForms_frmChallanDetails : System.Web.UI.Page
{
    /// <summary>
    /// One data-access object per page instance; each loader calls Open and CreateParameters on its
    /// dbManager and then rebuilds the full parameter list before executing, so one loader's
    /// parameters don't carry over to the next call.
    /// </summary>
    AccessDB dbobj = new AccessDB();



    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)

        { }


    }
    /// <summary>
    /// Adds one child under the given root per row from sp_tbCustMaster. Text comes from custnm and
    /// Value from custid. With PopulateOnDemand set, expanding a customer raises TreeNodePopulate
    /// again at depth 1, where Populatechallan reads that Value as the customer id.
    /// </summary>
    private void FillCustomers(TreeNode parent)
    {
        dbobj.dbManager.Open();
        // The count 10 matches the indices 0 to 9 used below; adding or removing a parameter means
        // changing both.
        dbobj.dbManager.CreateParameters(10);
        // Only @flag has a meaningful value here; every filter field is blank or zero, so the call
        // asks for customers without narrowing by any field.
        dbobj.dbManager.AddParameters(0, "@flag", 6, ParameterDirection.Input);
        dbobj.dbManager.AddParameters(1, "@CustID", 0, ParameterDirection.Input);
        dbobj.dbManager.AddParameters(2, "@CustNm", "", ParameterDirection.Input);
        dbobj.dbManager.AddParameters(3, "@CustAddress", "", ParameterDirection.Input);
        dbobj.dbManager.AddParameters(4, "@CustPhone", "", ParameterDirection.Input);
        dbobj.dbManager.AddParameters(5, "@CustEmail", "", ParameterDirection.Input);
        dbobj.dbManager.AddParameters(6, "@CustContactPerson", "", ParameterDirection.Input);
        // The three output parameters are registered but none of their values is read after the
        // call.
        dbobj.dbManager.AddParameters(7, "@ResultId", 0, ParameterDirection.Output);
        dbobj.dbManager.AddParameters(8, "@OutParaID", "inoutparam", ParameterDirection.Output, 150);
        dbobj.dbManager.AddParameters(9, "@OutParaTable", "inoutparam", ParameterDirection.Output, 150);
        DataSet dsCustomers = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbCustMaster");

        // Two guards: a result with no table, or a table with no rows, leaves the root without
        // children and throws nothing.
        if (dsCustomers.Tables.Count > 0)
        {
            if (dsCustomers.Tables[0].Rows.Count > 0)   
            {
                foreach (DataRow row in dsCustomers.Tables[0].Rows)
                {
                    TreeNode child = new TreeNode();                    
                    child.Text = row["custnm"].ToString();
                    child.Value = row["custid"].ToString();
                    child.PopulateOnDemand = true;
                    child.SelectAction = TreeNodeSelectAction.SelectExpand;
                    parent.ChildNodes.Add(child);
                    
                }
            }
        }

       
    }

    private void PopulateRootLevel()
    {
        dbobj.dbManager.Open();
        dbobj.dbManager.CreateParameters(10);
        dbobj.dbManager.AddParameters(0, "@flag", 6, ParameterDirection.Input);
        dbobj.dbManager.AddParameters(1, "@CustID", 0, ParameterDirection.Input);
        dbobj.dbManager.AddParameters(2, "@CustNm", "", ParameterDirection.Input);
        dbobj.dbManager.AddParameters(3, "@CustAddress", "", ParameterDirection.Input);
        dbobj.dbManager.AddParameters(4, "@CustPhone", "", ParameterDirection.Input);
        dbobj.dbManager.AddParameters(5, "@CustEmail", "", ParameterDirection.Input);
        dbobj.dbManager.AddParameters(6, "@CustContactPerson", "", ParameterDirection.Input);
        dbobj.dbManager.AddParameters(7, "@ResultId", 0, ParameterDirection.Output);
        dbobj.dbManager.AddParameters(8, "@OutParaID", "inoutparam", ParameterDirection.Output, 150);
        dbobj.dbManager.AddParameters(9, "@OutParaTable", "inoutparam", ParameterDirection.Output, 150);
        DataSet dsCustomers = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbCustMaster");

        if (dsCustomers.Tables.Count > 0)
        {
            if (dsCustomers.Tables[0].Rows.Count > 0)
            {
            }
        }
    }

      private void Populatechallan(TreeNode parentNode)
      {
          dbobj.dbManager.Open();
          dbobj.dbManager.CreateParameters(14);
          dbobj.dbManager.AddParameters(0, "@flag", 6, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(1, "@ChallanID", 0, ParameterDirection.Input);
          // Only @flag and @CustID depend on the request; the dates are the current time and the
          // other inputs are blank or zero.
          dbobj.dbManager.AddParameters(2, "@ChallanDate", DateTime.Now, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(3, "@CustID", parentNode.Value, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(4, "@Cust_Challanno", "", ParameterDirection.Input);
          dbobj.dbManager.AddParameters(5, "@Cust_ChallanDate", DateTime.Now, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(6, "@Challan_Description", "", ParameterDirection.Input);
          dbobj.dbManager.AddParameters(7, "@ReportDeliveryDate", DateTime.Now, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(8, "@ReceivedBy", 0, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(9, "@ReviewedBy", 0, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(10, "@Priority", "0", ParameterDirection.Input);
          dbobj.dbManager.AddParameters(11, "@ResultId", 0, ParameterDirection.Output);
          dbobj.dbManager.AddParameters(12, "@OutParaID", "inoutparam", ParameterDirection.Output, 150);
          dbobj.dbManager.AddParameters(13, "@OutParaTable", "inoutparam", ParameterDirection.Output, 150);
          DataSet dsChallans = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbChallanMaster");


        // Tables[0] is read without the count check used in FillCustomers, so a result with no
        // table throws here, while zero rows only leaves the customer without children.
        foreach (DataRow row in dsChallans.Tables[0].Rows)
        {
            TreeNode child = new TreeNode();
            // Columns are read by position: column 0 becomes Value (the challan id used by
            // PopulateChallanItems) and column 1 becomes the shown text. Reordering the
            // procedure's select list changes both.
            child.Text = row[1].ToString();
            child.Value = row[0].ToString();
            child.PopulateOnDemand = true;
            child.SelectAction = TreeNodeSelectAction.SelectExpand;
             parentNode.ChildNodes.Add(child);

        }
      }
      private void PopulateChallanItems(TreeNode parentNode)
      {
          dbobj.dbManager.Open();
          dbobj.dbManager.CreateParameters(14);
          dbobj.dbManager.AddParameters(0, "@flag", 7, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(1, "@ChallanID", parentNode.Value, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(2, "@ChallanDate", DateTime.Now, ParameterDirection.Input);
          // @CustID is passed as the string "0" here, since the challan id alone picks the rows.
          dbobj.dbManager.AddParameters(3, "@CustID", "0", ParameterDirection.Input);
          dbobj.dbManager.AddParameters(4, "@Cust_Challanno", "", ParameterDirection.Input);
          dbobj.dbManager.AddParameters(5, "@Cust_ChallanDate", DateTime.Now, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(6, "@Challan_Description", "", ParameterDirection.Input);
          dbobj.dbManager.AddParameters(7, "@ReportDeliveryDate", DateTime.Now, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(8, "@ReceivedBy", 0, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(9, "@ReviewedBy", 0, ParameterDirection.Input);
          dbobj.dbManager.AddParameters(10, "@Priority", "0", ParameterDirection.Input);
          dbobj.dbManager.AddParameters(11, "@ResultId", 0, ParameterDirection.Output);
          dbobj.dbManager.AddParameters(12, "@OutParaID", "inoutparam", ParameterDirection.Output, 150);
          dbobj.dbManager.AddParameters(13, "@OutParaTable", "inoutparam", ParameterDirection.Output, 150);
          DataSet dsItems = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbChallanMaster");


        foreach (DataRow row in dsItems.Tables[0].Rows)
        {
            TreeNode child = new TreeNode();
            child.Text = row[1].ToString();
            child.Value = row[0].ToString();
            // Items are the last level: nothing populates depth 3, so they get no expander.
            child.PopulateOnDemand = false;
            child.SelectAction = TreeNodeSelectAction.SelectExpand;
            parentNode.ChildNodes.Add(child);

        }
      }

    private void PopulateNodes(DataTable dt, TreeNodeCollection nodes)
    {
       
       
        
    }
    /// <summary>
    /// Root is depth 0, a customer is depth 1 and a challan is depth 2. For example, expanding a
    /// customer node (depth 1) runs Populatechallan for it. No case handles depth 3, and item nodes
    /// are not set to populate on demand, so this handler is not raised for them.
    /// </summary>
    protected void TreeView1_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        switch (e.Node.Depth)
        {
            case 0:
                FillCustomers(e.Node);
                break;
            case 1:
                Populatechallan(e.Node);
                break;
           
            case 2:
                PopulateChallanItems(e.Node);
                break;
                
        }

    }
    protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e)
    {
    }
}
