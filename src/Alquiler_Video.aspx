<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Alquiler_Video.aspx.cs" Inherits="P_Taller3.Alquiler_Video" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Alquiler Video</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Codigo de cliente" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:Button ID="Button6" runat="server" Text="Buscar cliente" OnClick="Button6_Click" />
        <asp:Label ID="lbl_estado" runat="server" /><br />
        <asp:Label ID="Label2" runat="server" Text="Codigo de pelicula" />
        <asp:TextBox ID="TextBox2" runat="server" Enabled="false" />
        <asp:Button ID="Button5" runat="server" Text="Buscar pelicula" OnClick="Button5_Click" />
        <asp:Label ID="Label9" runat="server" /><br />
        <asp:DetailsView ID="DetailsView1" runat="server" DataSourceID="ObjectDataSource1" />
        <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter" SelectMethod="GetDataByXCod">
            <SelectParameters><asp:ControlParameter Name="Cod_Video" ControlID="TextBox2" PropertyName="Text" Type="String" /></SelectParameters>
        </asp:ObjectDataSource>
        <asp:Label ID="Label12" runat="server" Text="Meses" />
        <asp:TextBox ID="TextBox4" runat="server" /><br />
        <asp:Label ID="Label11" runat="server" Text="Precio a pagar" />
        <asp:Label ID="lbl_Precio" runat="server" /><br />
        <asp:Label ID="Label8" runat="server" Text="Confirmar el alquiler" />
        <asp:Button ID="Button4" runat="server" Text="Alquilar" Enabled="false" OnClick="Button4_Click" />
        <asp:Label ID="Label10" runat="server" />
    </form>
</body>
</html>
