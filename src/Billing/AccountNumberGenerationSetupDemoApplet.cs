/*
 * Drives a modal test page that builds sample account numbers for an address. If the base defaults
 * succeed and an IAccount can be created, SetDefaultValues registers it in CompList under the
 * "Account" key. InitialLoad stores an empty results table in state, and the later handlers fetch
 * both from there. Address search runs through a contained child applet: CheckContinue or
 * OnSearchAccounts calls LoadAddress, which shows the address, switches the link to "Edit" and
 * locks the search controls, while DefaultClearRule or clicking "Edit" reverts them.
 * OnGenerateAccount sets the account's status fields, asks it for test numbers and pushes the
 * table to the results grid.
 */
using System;
using System.Data;
using Welririx.UI.Web.Display;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Date;
using Welririx.Property;
using Welririx.Resources;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
    /// <summary>
    /// Account number generation process test applet
    /// </summary>
    public class AccountNumberGenerationSetupDemoApplet : VisualApplet
    {
        #region ResultCodesApplet
        /// <summary>
        /// Result codes this applet attaches to the error results it builds; NULLComponent marks a
        /// failed lookup of the account component in CompList.
        /// </summary>
        public struct ResultCodesApplet
        {
            public const long NULLComponent = 0;
            public const long FAILEDLoad = 1;
            public const long NOTFOUNDData = 2;
        }
        #endregion
        #region Constants
        /// <summary>
        /// CompList key under which SetDefaultValues stores the account; DefaultClearRule,
        /// OnGenerateAccount and LoadAddress must look it up with this same string.
        /// </summary>
        private const string m_ACCOUNT = "Account";
        /// <summary>
        /// Moniker passed to ServerApplication.NewComponent to create the account component for the
        /// current user.
        /// </summary>
        private const string m_ACCOUNTMoniker = "Welririx.Billing.Account";
        private const string m_ACCOUNTNUMBERSMoniker = "Welririx.Billing.AccountNumberCollection";

        /// <summary>
        /// Moniker of the child address applet whose controls ToggleAddressControlState enables or
        /// disables.
        /// </summary>
        private const string m_ADDRESSApplet = "Welririx.Property.AddressFullApplet";
        /// <summary>
        /// Names of the link label, whose text toggles between "Load" and "Edit", and of the label
        /// showing the chosen address; they match lblLoad and lblSelectedAddress on the page.
        /// </summary>
        private const string m_ADDRESSLINKLabel = "lblLoad";
        private const string m_ADDRESSLabel = "lblSelectedAddress";

        /// <summary>
        /// Page file that InitView opens through PageUrl.
        /// </summary>
        private const string m_ACCOUNTNUMBERGENERATIONPage = "AccountNumberGenerationSetupDemo.aspx";
        /// <summary>
        /// Used both as the tab title in InitialLoad and as the caption of message boxes from
        /// DisplayMessage.
        /// </summary>
        private const string m_ACCOUNTNUMBERGENERATIONTitle = "Generate Account Numbers";

        /// <summary>State value constants</summary>
        private const string m_SVTestAccounts = "TestAccounts";
        
        /// <summary>Control name constants</summary>
        private const string m_GridName = "gdAcctNoResults";
        #endregion

        /// <summary>
        /// Joins the base path and page name with a slash; for example, a PagePath of "Billing"
        /// gives "Billing/AccountNumberGenerationSetupDemo.aspx".
        /// </summary>
        protected override string PageUrl
        {
            get { return base.PagePath + "/" + m_ACCOUNTNUMBERGENERATIONPage; }
        }
        
        /// <summary>
        /// Removes the test-account table from state before the base cleanup runs.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            ClearStateValue(m_SVTestAccounts);
            base.CleanUpStateSettings();
        }

        /// <summary>
        /// Runs the base defaults first, and only on success creates an account component and
        /// registers it in CompList. If creation yields no IAccount, nothing is added and later
        /// lookups report NULLComponent.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result rReturnValue = Result.Success;

            rReturnValue += base.SetDefaultValues();

            if (rReturnValue.IsSuccess)
            {
                IAccount oAccount = ServerApplication.NewComponent(m_ACCOUNTMoniker, CurrentUser) as IAccount;
                if (oAccount != null)
                {
                    CompList.Add(oAccount, m_ACCOUNT);
                }
            }
            // Runs whatever the outcome above and stores 0 under the test-account key.
            // DefaultClearRule and OnGenerateAccount cast this value to DataTable, so it must hold
            // the table from InitialLoad by the time they run.
            SaveStateValue(m_SVTestAccounts, 0);

            return rReturnValue;
        }

        /// <summary>
        /// Opens the page as a 900 by 770 modal window with a localized title and returns that
        /// call's result.
        /// </summary>
        public override Result InitView()
        {
            Result rReturnValue = Result.Success;

            rReturnValue += OpenModalWindow(PageUrl, 900, 770, LoadLocalString("AccGenTestPage"));

            return rReturnValue;
        }

        /// <summary>
        /// Saves the empty results table to state before the base load runs, then sets the tab
        /// title only if everything so far succeeded.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result rReturnValue = Result.Success;
            
            // Schema for the results grid: five segment columns, the full test number, class,
            // cycle, group, subgroup, area, owner/tenant and address as strings, plus an integer
            // address key. OnGenerateAccount later passes this table by reference to
            // CreateTestAccount.
            DataTable dtTestAccounts = new DataTable("dtTestAccounts");
            dtTestAccounts.Columns.Add(new DataColumn("gcSegment1", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcSegment2", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcSegment3", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcSegment4", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcSegment5", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcTestAccountNumber", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcClass", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcCycle", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcGroup", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcSubGroup", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcArea", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcOwnerTenant", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcAddress", typeof(string)));
            dtTestAccounts.Columns.Add(new DataColumn("gcAddrKey", typeof(int)));
            // Commits the schema-only table so it starts with no pending changes.
            dtTestAccounts.AcceptChanges();

            SaveStateValue(m_SVTestAccounts, dtTestAccounts);

            rReturnValue += base.InitialLoad();

            // Set the modal title bar
            if (rReturnValue.IsSuccess)
            {
                rReturnValue += SetViewTabTitle(m_ACCOUNTNUMBERGENERATIONTitle);
            }

            return rReturnValue;
        }
        
        /// <summary>
        /// Takes the first child delegate that is a ContainedVisualDelegate and reads its
        /// PrimaryKey. When that is an int and the delegate names a Bind property, it writes the
        /// key into that component property and loads the address. With no such child or key it
        /// returns success and changes nothing.
        /// </summary>
        protected override Result CheckContinue()
        {
            Result rReturnValue = Result.Success;

            VisualDelegate dlgChildAddress = null;
            // Load with values from the contained applet
            foreach (VisualDelegate child in ChildDelegates)
            {
                if (child is ContainedVisualDelegate)
                {
                    dlgChildAddress = child;
                    break;
                }
            }

            if (dlgChildAddress != null)
            {
                object oVal = GetDelegateProperty(dlgChildAddress, "PrimaryKey");

                // A value that is not a boxed int, such as null or a string, fails this test, so
                // nothing is written and no load happens.
                if (oVal is int && dlgChildAddress.Bind != null && dlgChildAddress.Bind.Length > 0)
                {
                    rReturnValue += SetComponentProperty(dlgChildAddress.Bind, Converter.CastToInt(oVal));

                    if (rReturnValue.IsSuccess)
                    {
                        rReturnValue += LoadAddress();
                    }
                }
            }

            return rReturnValue;
        }
        
        /// <summary>
        /// Resets the page: empties the address label, sets the link back to "Load", re-enables the
        /// address search controls, empties the results grid, then clears the account component.
        /// </summary>
        public override Result DefaultClearRule()
        {
            Result rReturnValue = Result.Success;

            rReturnValue += ManageAddressBlock(NullDefault.StringDefault, "Load", true);

            // Clear here instead of bound property rule to maintain state.
            DataTable dtTestAccounts = (DataTable)GetStateValue(m_SVTestAccounts);
            // DataTable.Clear drops the rows but keeps the columns, so the same table held in
            // state can be refilled by the next generation.
            dtTestAccounts.Clear();
            GridState gsTestAccountsResults = GetControlValueContaining(m_GridName) as GridState;
            if (gsTestAccountsResults != null )
            {
                // Pushes the now-empty table to the grid so earlier test numbers disappear; if no
                // grid is found, this step is skipped without error.
                rReturnValue += gsTestAccountsResults.AddData(dtTestAccounts, false);
            }
            
            // The account is cleared only if the steps above succeeded; a missing account adds a
            // NULLComponent error result instead.
            if (rReturnValue.IsSuccess)
            {
                IAccount oAccount = CompList.GetByID(m_ACCOUNT) as IAccount;
                if (oAccount != null)
                {
                    rReturnValue += oAccount.Clear();
                }
                else
                {
                    rReturnValue += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupDemoApplet_DefaultClearRuleCouldnotRetrieveAccount"));
                }
            }
            return rReturnValue;
        }

        /// <summary>
        /// Handler that generates test numbers; when ValidatePageControls fails it does nothing and
        /// returns the initial success result.
        /// </summary>
        public Result OnGenerateAccount()
        {
            Result rReturnValue = Result.Success;

            if (ValidatePageControls())
            {
                IAccount oAccount = CompList.GetByID( m_ACCOUNT ) as IAccount;
                if (oAccount != null)
                {
                    // Fetches the results table saved in state by InitialLoad and emptied by
                    // DefaultClearRule.
                    DataTable dtTestAccounts = (DataTable)GetStateValue(m_SVTestAccounts);
                    
                    // An address key of 1 or less counts as no address: the user gets an
                    // information message and no test account is created.
                    if ( oAccount.Address.AddressKey > 1 )
                    {
                        // Marks the account as an active move-in, opened now, with the current
                        // user's employee recorded as StatusBy, before asking it for test numbers.
                        oAccount.OpenDate = ServerApplication.GetDateNow();
                        oAccount.Status = AccountStatus.Active;
                        oAccount.StatusBy.EmployeeID = CurrentUser.Employee.EmployeeID;
                        oAccount.StatusDateTime = ServerApplication.GetDateNow();
                        oAccount.MoveInStatus = MoveInStatus.MoveIn;
                        
                        // The table is passed by ref, so the grid below receives whatever table
                        // the call leaves in the local variable; the grid is updated only if the
                        // call succeeded.
                        rReturnValue += oAccount.CreateTestAccount(ref dtTestAccounts);
                        if ( rReturnValue.IsSuccess )
                        {
                            // Assign the populated data table to the DataGridState
                            GridState gsTestAccountsResults = GetControlValueContaining( m_GridName ) as GridState;
                            if ( gsTestAccountsResults != null )
                            {
                                rReturnValue += gsTestAccountsResults.AddData( dtTestAccounts, false );
                            }
                        }
                    }
                    else
                    {
                        rReturnValue += DisplayMessage("Address is required to generate address based Account.");
                    }
                }
                else
                {
                    rReturnValue += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupDemoApplet_OnGenerateAccountCouldnotRetrieveAcount"));
                }
            }
            return rReturnValue;
        }

        /// <summary>
        /// Handler for the address link. When its text is "Load", it validates the child applets
        /// and loads the address. For any other text, such as the "Edit" set by LoadAddress, it
        /// resets the address block so the user can search again.
        /// </summary>
        public Result OnSearchAccounts()
        {
            Result rReturnValue = Result.Success;

            if (GetControlValue(m_ADDRESSLINKLabel).Equals("Load"))
            {
                // Ensure everything is valid before loading the object
                rReturnValue += ValidateChildApplets();
                // Note, it is not a good idea to limit the load by checking the severity.
                // Unexpected events could result in success, which you would want to
                // "continue" and "stop" on for information and warnings.
                if (rReturnValue.IsSuccess && rReturnValue.Severity != ResultSeverity.Warning)
                {
                    rReturnValue += LoadAddress();
                }
            }
            else
            {
                rReturnValue += ManageAddressBlock(NullDefault.StringDefault, "Load", true);
            }

            return rReturnValue;
        }

        /// <summary>
        /// Shows an information message box captioned with the page title and returns the result of
        /// that call.
        /// </summary>
        private Result DisplayMessage(string p_sMessage)
        {
            Result rResult = Result.Success;

            rResult += OpenMessageBox(p_sMessage, CmdShowMessageBox.MessageBoxType.Information, m_ACCOUNTNUMBERGENERATIONTitle, NullDefault.StringDefault, null, null);

            return rResult;
        }
        
        /// <summary>
        /// Loads the account's address using the key it already holds. A key above 1 is formatted
        /// into text and shown in the label, the link switches to "Edit" and the search controls
        /// are disabled. Otherwise a could-not-load message is shown.
        /// </summary>
        private Result LoadAddress()
        {
            Result rResult = Result.Success;

            IAccount oAccount = CompList.GetByID(m_ACCOUNT) as IAccount;
            if (oAccount != null)
            {
                rResult += oAccount.Address.LoadByKey();
                if (rResult.IsSuccess)
                {
                    if (oAccount.Address.AddressKey > 1)
                    {
                        string sAddress = NullDefault.StringDefault;
                        // AsString writes the formatted address into sAddress through ref; the
                        // label is updated only if that succeeded.
                        rResult += oAccount.Address.AsString(ref sAddress);
                        if (rResult.IsSuccess)
                        {
                            rResult += ManageAddressBlock(sAddress, "Edit", false);
                        }
                    }
                    else
                    {
                        rResult += DisplayMessage(LoadLocalString("AddressCouldnotbeLoaded"));
                    }
                }
            }
            else
            {
                rResult += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupDemoApplet_LoadAddressCouldNotRetrieveAccount"));
            }

            return rResult;
        }

        /// <summary>
        /// Sets the address label, then the link text, then the enabled state of the address
        /// controls, skipping the rest after the first failed step. Callers pass empty text, "Load"
        /// and enabled for a reset, or the address, "Edit" and disabled after a load.
        /// </summary>
        private Result ManageAddressBlock(string p_sAddress, string p_sLinkText, bool p_bEnableAddressControl)
        {
            Result rResult = Result.Success;

            rResult += SetControlValue(m_ADDRESSLabel, p_sAddress);
            if (rResult.IsSuccess)
            {
                rResult += SetControlValue(m_ADDRESSLINKLabel, p_sLinkText);
            }
            if (rResult.IsSuccess)
            {
                rResult += ToggleAddressControlState(p_bEnableAddressControl);
            }

            return rResult;
        }

        /// <summary>
        /// Walks every control value of the child address applet and sets the enabled attribute on
        /// those whose key contains "SearchEdit" or "cbExpired"; this method does not touch other
        /// controls.
        /// </summary>
        private Result ToggleAddressControlState(bool p_bEnable)
        {
            Result rResult = Result.Success;

            VisualApplet vaAddressApplet = null;
            rResult += GetChildApplet(m_ADDRESSApplet, out vaAddressApplet);

            System.Collections.IDictionaryEnumerator enumAddress = vaAddressApplet.ControlValues.GetEnumerator();
            while (enumAddress.MoveNext())
            {
                // IndexOf greater than 0 requires the text to appear after the key's first
                // character. For example, "ctlAddr_SearchEdit" qualifies, while a key starting
                // with "SearchEdit" returns 0 and does not.
                if (enumAddress.Key.ToString().IndexOf("SearchEdit") > 0 || enumAddress.Key.ToString().IndexOf("cbExpired") > 0)
                {
                    rResult += SetControlAttribute(enumAddress.Key.ToString(), "enabled", p_bEnable);
                }
            }

            return rResult;
        }
    }
}
