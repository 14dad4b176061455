<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="PaymentSolution.Global" %>
