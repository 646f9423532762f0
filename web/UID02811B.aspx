<%@ Page Language="C#" %>
<script runat="server">
	protected override void Render(HtmlTextWriter objTextWriter) {
		Ixlelin.UserPanel.UID02811BUI objUID02811BUI = new Ixlelin.UserPanel.UID02811BUI();
		objUID02811BUI.OnInit(Context);
		objUID02811BUI.Process();
		objUID02811BUI.Render(objTextWriter);
	}
</script>
