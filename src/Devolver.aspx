<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Devolver.aspx.cs" Inherits="P_Taller3.Devolver" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Devolver</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Codigo de cliente" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Buscar cliente" OnClick="Button1_Click" />
        <asp:Label ID="Label4" runat="server" /><br />
        <asp:Label ID="Label2" runat="server" Text="Codigo de pelicula" />
        <asp:TextBox ID="TextBox2" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="Buscar pelicula" Enabled="false" OnClick="Button2_Click" />
        <asp:Label ID="Label5" runat="server" /><br />
        <asp:GridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource2" />
        <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter" SelectMethod="GetDataByEstado">
            <SelectParameters><asp:ControlParameter Name="Cod_Cliente" ControlID="TextBox1" PropertyName="Text" Type="String" /></SelectParameters>
        </asp:ObjectDataSource>
        <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" />
        <asp:Button ID="Button3" runat="server" Text="Devolver" />
        <asp:Label ID="Label3" runat="server" />
        <asp:Button ID="Button4" runat="server" Text="Cancelar" />
    </form>
</body>
</html>
