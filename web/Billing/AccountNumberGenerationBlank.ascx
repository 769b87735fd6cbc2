<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationBlank" %>
