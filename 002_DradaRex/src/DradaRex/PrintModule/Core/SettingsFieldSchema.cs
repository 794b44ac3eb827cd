using System;

namespace DradaRex.PrintModule.Core
{
    internal class SettingsFieldSchema : FrTableRow
    {
        public SettingsFieldSchema(ITableRowOwner owner, byte version) : base(owner, version)
        {
            INumericRowField SchemaChangeID = prvhil(1, dyfmpc.keptlt("SchemaChangeID", 61723), 1, 1, 99, 1, dyfmpc.keptlt("Biginteger", 63614));
            INumericRowField LocationID = prvhil(2, dyfmpc.keptlt("LocationID", 62188), 1, 0, 1, 1, dyfmpc.keptlt("int", 63044));
            prvhil(3, dyfmpc.keptlt("NKDBroj", 58427), 1, 0, 1, 0);
            prvhil(4, dyfmpc.keptlt("IdentNumber", 62216), 1, 0, 1, 0, dyfmpc.keptlt("string", 61070));
            prvhil(5, dyfmpc.keptlt("CardHolderName", 59710), 1, 0, 1, 0);
            prvhil(6, dyfmpc.keptlt("NumberOfBills", 58595), 1, 0, 2, 1);
            prvhil(7, dyfmpc.keptlt("EnterOnFastCheckout", 57508), 1, 0, 1, 1, dyfmpc.keptlt("bool", 58710));
            prvhil(8, dyfmpc.keptlt("NumberOfBillCopy", 62895), 1, 0, 2, 1, dyfmpc.keptlt("byte", 59509));
            prvhil(9, dyfmpc.keptlt("IsOverdue", 58657), 1, 0, 1, 0, dyfmpc.keptlt("sbyte", 59350));
            prvhil(10, dyfmpc.keptlt("IsDownloaded", 63017), 1, 0, 1, 0, dyfmpc.keptlt("ushort", 61920));
            prvhil(11, dyfmpc.keptlt("ZipCode", 63225), 1, 0, 1, 0, dyfmpc.keptlt("short", 57612));
            prvhil(12, dyfmpc.keptlt("CustomFiscalIDMinLength", 59090), 1, 0, 255, 10, dyfmpc.keptlt("uint", 57719));
            prvhil(13, dyfmpc.keptlt("CustomFiscalIDMaxLength", 58655), 1, 0, 255, 1, dyfmpc.keptlt("UInt32", 59633));
            prvhil(14, dyfmpc.keptlt("CustomFiscalIDMaxLength", 61545), 1, 0, 255, 1, dyfmpc.keptlt("Int32", 63342));
            prvhil(15, dyfmpc.keptlt("CreateDocumentAfterPayment", 57398), 1, 0, 1, 0);
            prvhil(16, dyfmpc.keptlt("IsOfflineFiscalizationEnabled", 60324), 1, 0, 7, 2);
            prvhil(17, dyfmpc.keptlt("FTUStatus", 58368), 1, 0, 1, 0, dyfmpc.keptlt("long", 61646));
            prvhil(18, dyfmpc.keptlt("IsOnline", 58630), 1, 0, 1, 0);
            prvhil(19, dyfmpc.keptlt("FiscalizationType", 61065), 1, 0, 2, 2);
            prvhil(20, dyfmpc.keptlt("IsMeTDocument", 61887), 1, 0, 1, 1, dyfmpc.keptlt("ulong", 59031));
            prvhil(21, dyfmpc.keptlt("IsCustomFiscalID", 60782), 1, 0, 1, 0, dyfmpc.keptlt("long", 58181));
            prvhil(22, dyfmpc.keptlt("IncludeTESC", 57984), 1, 0, 1, 1, dyfmpc.keptlt("UInt64", 62817));
            prvhil(23, dyfmpc.keptlt("IncludeTELiDocType", 57994), 1, 0, 1, 1, dyfmpc.keptlt("Int64", 62832));
            prvhil(24, dyfmpc.keptlt("IncludeMethods", 61561), 1, 0, 1, 1);
            prvhil(25, dyfmpc.keptlt("Environment", 61144), 1, 0, 1, 0, dyfmpc.keptlt("float", 61549));
            prvhil(26, dyfmpc.keptlt("IsPaperPhysicallySigned", 62303), 1, 0, 1, 0, dyfmpc.keptlt("double", 62927));
            prvhil(27, dyfmpc.keptlt("IsPaperElectronicallySigned", 59398), 1, 0, 1, 0, dyfmpc.keptlt("decimal", 58269));
            prvhil(28, dyfmpc.keptlt("PrintTemplateType", 62541), 1, 0, 3, 1);
            prvhil(29, dyfmpc.keptlt("RequireSigningKeyboard", 61315), 1, 0, 1, 1);
            prvhil(30, dyfmpc.keptlt("LimitedCurrencyDayActivation", 63410), 1, 0, 1, 1, dyfmpc.keptlt("DateTime", 60379));
            prvhil(31, dyfmpc.keptlt("PayIncompleteAmount", 63588), 1, 0, 1, 0);
            prvhil(32, dyfmpc.keptlt("FinishLimitedCurrencyDay", 63179), 1, 0, 1, 0);
            prvhil(33, dyfmpc.keptlt("RestrictedApproved", 62527), 1, 0, 1, 0);
            prvhil(34, dyfmpc.keptlt("NIValidityNotifications", 59461), 1, 0, 1, 0);
            prvhil(35, dyfmpc.keptlt("DocumentModifiedInProcess", 60269), 1, 0, 99, 0, dyfmpc.keptlt("Object", 62042));
            prvhil(36, dyfmpc.keptlt("DelayedFiscalizationLimitInSeconds", 61899), 1, 0, 1, 0);
            prvhil(37, dyfmpc.keptlt("IsExciseDuty", 59646), 1, 0, 1, 1);
            prvhil(38, dyfmpc.keptlt("CallEkapija", 61010), 1, 0, 1, 0);
            prvhil(39, dyfmpc.keptlt("CashMinUnit", 63571), 1, 0, 255, 192);
            prvhil(40, dyfmpc.keptlt("ECIsActive", 61170), 1, 0, 1, 0);
            prvhil(dyfmpc.keptlt("VATPercent", 62125), 1, dyfmpc.keptlt("BusinessAppTypeID", 62085));
            prvhil(dyfmpc.keptlt("ECCustomerType", 58339), 1, dyfmpc.keptlt("FEVSignatureChars", 62829));
        }
    }
}
