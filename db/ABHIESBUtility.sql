-- ABHIESBUtility: what BrasaVik stores in SQL Server.

CREATE TABLE [dbo].[TPA_ServiceLog] (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    RequestUri NVARCHAR(500),
    RequestMessage NVARCHAR(MAX),
    ResMessage NVARCHAR(MAX)
)
GO

CREATE PROCEDURE [dbo].[sp_TPA_InsertServiceLog]
    @RequestUri NVARCHAR(500),
    @RequestMessage NVARCHAR(MAX)
AS
BEGIN
    INSERT INTO [dbo].[TPA_ServiceLog] (RequestUri, RequestMessage) VALUES (@RequestUri, @RequestMessage);
    SELECT CAST(SCOPE_IDENTITY() AS INT) AS Id;
END
GO

CREATE PROCEDURE [dbo].[SP_UpdateLogs]
    @Id INT,
    @ResMessage NVARCHAR(MAX)
AS
BEGIN
    UPDATE [dbo].[TPA_ServiceLog] SET ResMessage = @ResMessage WHERE Id = @Id;
END
GO

CREATE TABLE [dbo].[PACIBFLRateChart] (
    Cover_Names NVARCHAR(100),
    Age_band_From INT,
    Age_band_To INT,
    Category_Name NVARCHAR(50),
    Endorsement_Rate DECIMAL(18, 4)
)
GO

CREATE TABLE [dbo].[BFLCOIDetails] (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    HSC_SI NVARCHAR(50),
    CSC_SI NVARCHAR(50),
    netPremium NVARCHAR(50),
    IGST NVARCHAR(50),
    CGST NVARCHAR(50),
    FinalPremium NVARCHAR(50),
    PolicyNumber NVARCHAR(50),
    MasterPolicyNumber NVARCHAR(50),
    CRossSaleRefNo NVARCHAR(50),
    SGST NVARCHAR(50),
    LastModifiedDate DATE,
    CreationDate DATE
)
GO
