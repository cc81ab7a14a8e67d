<%@ Page Language="C#" Inherits="MasterForms_frmChallanDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Challan Details</title></head>
<body>
<form id="form1" runat="server">
<asp:TreeView ID="TreeView1" runat="server" ExpandDepth="0" OnTreeNodePopulate="TreeView1_TreeNodePopulate" OnSelectedNodeChanged="TreeView1_SelectedNodeChanged">
<Nodes><asp:TreeNode Text="Customers" PopulateOnDemand="True" /></Nodes>
</asp:TreeView>
</form>
</body>
</html>
