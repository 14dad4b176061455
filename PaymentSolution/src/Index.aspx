<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="PaymentSolution.Index" %>
<!DOCTYPE html>
<html>
<head>
    <title>Payment Solution</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="radio" id="sbi" name="bank" value="SBI" runat="server" /><label for="sbi">SBI</label>
        <asp:Image ID="imgIssuerBank1" runat="server" AlternateText="Issuer Bank 1" />
        <asp:Image ID="imgIssuerBank2" runat="server" AlternateText="Issuer Bank 2" />
        <input type="radio" id="ICICI" name="bank" value="ICICI" runat="server" /><label for="ICICI">ICICI</label>
        <input type="radio" id="Axis" name="bank" value="Axis" runat="server" /><label for="Axis">Axis</label>
        <input type="radio" id="Kotak" name="bank" value="Kotak" runat="server" /><label for="Kotak">Kotak</label>
        <input type="radio" id="YES" name="bank" value="YES" runat="server" /><label for="YES">YES</label>
    </form>
</body>
</html>
