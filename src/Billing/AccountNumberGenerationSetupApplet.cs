/*
 * Lets a user define how account numbers are built from up to five ordered segments for each
 * account type, and stores that layout. SetDefaultValues registers one setup component and five
 * segment components in CompList under fixed IDs. InitialLoad seeds any missing setup rows, fills
 * the account type and increment method lists, and loads the segments into swapped-in user
 * controls. When a segment's type changes, its detail control is swapped and its fields are
 * rebound by adding the segment number to generic control IDs. Neighbouring dropdowns are refilled
 * so Blank is offered only where the next segment is Blank. Saving asks for confirmation, runs
 * three validation passes in order, then writes the segments and the setup.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;


namespace Welririx.Billing
{

	public class AccountNumberGenerationSetupApplet : VisualApplet
	{
		/// <summary>
		/// Result codes for the errors this applet creates: NULLComponent when a component lookup
		/// or creation yields null, and NOTFOUNDControl when FindControl cannot locate an expected
		/// page control.
		/// </summary>
		public struct ResultCodesApplet
		{
			public const long NULLComponent = 0L;
			public const long NOTFOUNDControl = 1L;
		}

		#region Constants

		/// <summary>
		/// CompList ID of the setup component. Each of the five segment IDs below equals
		/// m_ACCOUNTNUMBERGENERATIONSEGMENT followed by its number, so
		/// GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + 3) and the Bind string
		/// "AccountNumberGenerationSegment3.StartAt" both reach the component registered as
		/// m_ACCOUNTNUMBERGENERATIONSEGMENT3.
		/// </summary>
		private const string m_ACCOUNTNUMBERGENERATIONSETUP				= "AccountNumberGenerationSetup";
		private const string m_ACCOUNTNUMBERGENERATIONSEGMENT1			= "AccountNumberGenerationSegment1";
		private const string m_ACCOUNTNUMBERGENERATIONSEGMENT2			= "AccountNumberGenerationSegment2";
		private const string m_ACCOUNTNUMBERGENERATIONSEGMENT3			= "AccountNumberGenerationSegment3";
		private const string m_ACCOUNTNUMBERGENERATIONSEGMENT4			= "AccountNumberGenerationSegment4";
		private const string m_ACCOUNTNUMBERGENERATIONSEGMENT5			= "AccountNumberGenerationSegment5";
		/// <summary>
		/// Monikers passed to NewComponent and ServerApplication.NewComponent to create the setup
		/// component and each segment component.
		/// </summary>
		private const string m_ACCOUNTNUMBERGENERATIONSETUPMoniker		= "Welririx.Billing.AccountNumberGenerationSetup";
		private const string m_ACCOUNTNUMBERGENERATIONSEGMENTMoniker	= "Welririx.Billing.AccountNumberGenerationSegment";
		/// <summary>
		/// Numbered IDs are used directly by the per-segment handlers. The unnumbered base forms
		/// below (ddbSegmentType, uccSegment, uccLeftSegment, gaLeftSegment) get a segment number
		/// appended inside loops, so both spellings must resolve to the same controls.
		/// </summary>
		private const string m_SEGMENTTYPEDropDownBox1					= "ddbSegmentType1";
		private const string m_SEGMENTTYPEDropDownBox2					= "ddbSegmentType2";
		private const string m_SEGMENTTYPEDropDownBox3					= "ddbSegmentType3";
		private const string m_SEGMENTTYPEDropDownBox4					= "ddbSegmentType4";
		private const string m_SEGMENTTYPEDropDownBox5					= "ddbSegmentType5";
		private const string m_SEGMENTTYPEDropDown						= "ddbSegmentType";
		private const string m_INCREMENTMETHODDropDownBox				= "ddbIncrementMethod";
		private const string m_ACCOUNTTYPEDropDownBox					= "ddbAccountType";
		/// <summary>
		/// uccSegmentN holds the detail user control for segment N's type. uccLeftSegmentN holds
		/// the control carrying that segment's type dropdown and separator.
		/// </summary>
		private const string m_SEGMENTUserContainer1					= "uccSegment1";
		private const string m_SEGMENTUserContainer2					= "uccSegment2";
		private const string m_SEGMENTUserContainer3					= "uccSegment3";
		private const string m_SEGMENTUserContainer4					= "uccSegment4";
		private const string m_SEGMENTUserContainer5					= "uccSegment5";
		private const string m_SEGMENTUserContainer						= "uccSegment";
		private const string m_LEFTSEGMENTUserContainer1				= "uccLeftSegment1";
		private const string m_LEFTSEGMENTUserContainer2				= "uccLeftSegment2";
		private const string m_LEFTSEGMENTUserContainer3				= "uccLeftSegment3";
		private const string m_LEFTSEGMENTUserContainer4				= "uccLeftSegment4";
		private const string m_LEFTSEGMENTUserContainer5				= "uccLeftSegment5";
		private const string m_LEFTSEGMENTUserContainer					= "uccLeftSegment";
		private const string m_IncrementMethodUserContainer				= "uccIncrementMethod";
		/// <summary>
		/// Generic IDs of controls inside the per-segment detail user controls. The Bind methods
		/// find each control under this name and rename it with the segment number appended. Later
		/// lookups, such as GetDecoratedName(m_CUSTOMVALUEVALUEEditBox + i) in
		/// ValidateSegmentFields, therefore use the suffixed form, for example ebCustomValueValue2.
		/// </summary>
		private const string m_DISPLAYOWNERWITHINDICATORCheckBox        = "chkDisplayOwnerwithIndicator";
		private const string m_OWNERWITHINDICATORSTARTATLEADINGZEROEditBox = "ebOwnerwithIndicatorStartAtLeadingZero";
		private const string m_OWNERWITHINDICATORSTARTATEditBox			= "ebOwnerwithIndicatorStartAt";
		private const string m_OWNERWITHINDICATORSTARTATLabel			= "lblOwnerwithIndicatorStartAt";
		private const string m_OWNERTENANTWITHINDICATORGroupArea		= "gaOwnerTenantWithIndicator";
		private const string m_OWNERWITHINDICATORSTARTATLEADINGZEROCheckBox = "chkOwnerwithIndicatorStartAtLeadingZero";
		private const string m_OWNERTENANTWITHOWNERGroupArea			= "gaOwnerTenantWithOwner";
		private const string m_OWNERTENANTWITHOWNERSTARTATLabel			= "lblOwnerTenantWithOwnerStartAt";
		private const string m_OWNERTENANTWITHOWNERSTARTATEditBox       = "ebOwnerTenantWithOwnerStartAt";
		private const string m_OWNERTENANTWITHOWNERLEADINGZEROCheckBox	= "chkOwnerTenantWithOwnerLeadingZero";
		private const string m_OWNERTENANTWITHOWNERDISPLAYOWNERASCheckBox = "chkOwnerTenantWithOwnerDisplayOwnerAs";
		private const string m_OWNERTENANTWITHOWNERDISPLAYOWNERASEditBox = "ebOwnerTenantWithOwnerDisplayOwnerAs";
		private const string m_INDICATORGroupArea						= "gaIndicator";
		private const string m_OWNERINDICATORLabel						= "lblOwnerIndicator";
		private const string m_TENANTINDICATORLabel						= "lblTenantIndicator";
		private const string m_OWNERINDICATOREditBox					= "ebOwnerIndicator";
		private const string m_TENANTINDICATOREditBox					= "ebTenantindicator";
		private const string m_LEFTSEGMENTGroupArea2					= "gaLeftSegment2";
		private const string m_LEFTSEGMENTGroupArea3					= "gaLeftSegment3";
		private const string m_LEFTSEGMENTGroupArea4					= "gaLeftSegment4";
		private const string m_LEFTSEGMENTGroupArea5					= "gaLeftSegment5";
		private const string m_LEFTSEGMENTGroupArea						= "gaLeftSegment";
		private const string m_COUNTERLOCATIONOWNERINCGroupArea			= "gaCounterLocationOwnerInc";
		private const string m_COUNTERLOCATIONOWNERINCSTARTATEditBox	= "ebCounterLocationOwnerIncStartAt";
		private const string m_COUNTERLOCATIONOWNERINCSTARTATLabel		= "lblCounterLocationOwnerIncStartAt";
		private const string m_COUNTERLOCATIONOWNERINCSTARTATLEADINGZEROCheckBox = "chkCounterLocationOwnerIncStartAtLeadingZero";
		private const string m_CUSTOMVALUEGroupArea						= "gaCustomValue";
		private const string m_CUSTOMVALUELabel							= "lblCustomValue";
		private const string m_CUSTOMVALUEVALUEEditBox					= "ebCustomValueValue";
		private const string m_BUSINESSOBJECTGroupArea					= "gaBusinessObject";
		private const string m_BUSINESSOBJECTDropDown					= "ddbBusinessObject";
		private const string m_BUSINESSOBJECTMONIKERLabel				= "lblBusinessObjectMoniker";
		private const string m_BUSINESSOBJECTLEADINGZEROCheckBox		= "chkBusinessObjectLeadingZero";
		private const string m_CHARACTERSEditBox						= "ebCharacters";
		/// <summary>
		/// User control paths begin with a slash and are concatenated directly onto PagePath. The
		/// page name in PageUrl gets its separator added there instead.
		/// </summary>
		private const string m_BUSINESSOBJECTUserControl				= "/AccountNumberGenerationBusinessObject.ascx";
		private const string m_CUSTOMVALUEUserControl					= "/AccountNumberGenerationCustomValue.ascx";
		private const string m_COUNTERLOCATIONOWNERINCUserControl		= "/AccountNumberGenerationCounterLocationOwnerInc.ascx";
		private const string m_INDICATORUserControl						= "/AccountNumberGenerationIndicator.ascx";
		private const string m_OWNERTENANTINCREMENTORWITHOWNERUserControl = "/AccountNumberGenerationOwnerTenantInc_Owner.ascx";
		private const string m_BLANKUserControl							= "/AccountNumberGenerationBlank.ascx";
		private const string m_INCREMENTMETHODUserControl				= "/AccountNumberGenerationIncrementMethod.ascx";
		private const string m_OWNERTENANTINCREMENTORWITHINDICATORUserControl = "/AccountNumberGenerationOwnerTenantInc_Indicator.ascx";
		private const string m_LEFTSEGMENTTYPEUserControl1				= "/AccountNumberGenerationSegmentType1.ascx";
		private const string m_LEFTSEGMENTTYPEUserControl2				= "/AccountNumberGenerationSegmentType2.ascx";
		private const string m_LEFTSEGMENTTYPEUserControl3				= "/AccountNumberGenerationSegmentType3.ascx";
		private const string m_LEFTSEGMENTTYPEUserControl4				= "/AccountNumberGenerationSegmentType4.ascx";
		private const string m_LEFTSEGMENTTYPEUserControl5				= "/AccountNumberGenerationSegmentType5.ascx";
		/// <summary>
		/// Separator checkbox and edit box base IDs. SetSeparator and SetSeparatorCheckBox append
		/// the segment number, so segment 4 uses chkSeparatorSegment4 and ebSeparatorSegment4.
		/// </summary>
		private const string m_SEPARATORSEGMENTCheckBox					= "chkSeparatorSegment";
		private const string m_SEPARATORSEGMENTEditBox					= "ebSeparatorSegment";
		/// <summary>
		/// Message keys handed to DisplayMessage, which resolves them to localized text before
		/// showing them.
		/// </summary>
		private const string m_INVALIDCUSTOMEVALUE						= "INVALIDCUSTOMEVALUE";
		private const string m_INVALIDNOOFCHARACTERS					= "INVALIDNOOFCHARACTERS";
		private const string m_INVALIDCOUNTERSEGMENT					= "INVALIDCOUNTERSEGMENT";
		private const string m_INVALIDLOCATIONINCREMENTORSEGMENT		= "INVALIDLOCATIONINCREMENTORSEGMENT";
		private const string m_INVALIDOWNERTENANT						= "INVALIDOWNERTENANT";
		private const string m_INVALIDOWNERINDICATOR					= "INVALIDOWNERINDICATOR";
		private const string m_INVALIDTENANTINDICATOR					= "INVALIDTENANTINDICATOR";
		private const string m_RECORDSAVED								= "RECORDSaved";
		private const string m_INVALIDSTARTATLENGTH						= "INVALIDSTARTATLENGTH";

		/// <summary>
		/// Page name combined with PagePath in PageUrl. The title is used both as the view tab
		/// title and as the message box caption.
		/// </summary>
		private const string m_ACCOUNTNUMBERGENERATIONPage				= "AccountNumberGeneration.aspx";
		private const string m_ACCOUNTNUMBERGENERATIONTitle				= "Account Number Generation";
		private const string m_ACCOUNTNUMBERGENERATIONSEGMENT			= "AccountNumberGenerationSegment";
		/// <summary>
		/// Segment numbers. Every per-segment loop runs from m_SEGMENT1 to m_SEGMENT5 inclusive,
		/// and the values double as ID suffixes, so they must match the numbered constants above.
		/// </summary>
		private const int m_SEGMENT1									= 1;
		private const int m_SEGMENT2									= 2;
		private const int m_SEGMENT3									= 3;
		private const int m_SEGMENT4									= 4;
		private const int m_SEGMENT5									= 5;

		/// <summary>
		/// Maximum length of a generated number. Non-Blank segments' NumberOfDigits plus one per
		/// non-empty separator must not exceed it on save. SetCharactersRemaining shows the
		/// difference, and AddInitialData gives its default single Counter segment the full width.
		/// </summary>
		private const int m_TOTALCHARACTERS								= 27;
		#endregion
		
		#region Protected
		/// <summary>
		/// Full URL of this page's .aspx view, passed by InitView to SetViewPage.
		/// </summary>
		protected override string PageUrl
		{
			get
			{
				return PagePath + "/" + m_ACCOUNTNUMBERGENERATIONPage;
			}
		}
		#endregion

		#region Constructor
		public AccountNumberGenerationSetupApplet()
		{}
		#endregion

		#region Public Methods
		/// <summary>
		/// Adds nothing beyond the base clean-up.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
            base.CleanUpStateSettings();
		}
		/// <summary>
		/// Creates and registers the components that every handler fetches back by ID. The setup is
		/// registered first, then segments 1 to 5. Each creation runs only while the accumulated
		/// result is still successful, so a null at any step leaves that ID and all later IDs
		/// unregistered. The NullAccGenObj error is added to the result in that case.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			Result l_rReturn = Result.Success;
			PageValidationMode = PageValidationMode.Enabled;
			l_rReturn += base.SetDefaultValues();

			if (l_rReturn.IsSuccess)
			{
				// Registered as m_ACCOUNTNUMBERGENERATIONSETUP. The account type and increment
				// method dropdowns bind to it, and every handler reads AccountType,
				// IncrementMethod and the setup key from it.
				IAccountNumberGenerationSetup l_objAccGenSetup = NewComponent(m_ACCOUNTNUMBERGENERATIONSETUPMoniker) as IAccountNumberGenerationSetup;

				if (l_objAccGenSetup != null)
				{
					CompList.Add(l_objAccGenSetup, m_ACCOUNTNUMBERGENERATIONSETUP);
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenObj", this));
				}
			}

			if (l_rReturn.IsSuccess)
			{
				// The five segment blocks differ only in the CompList ID they register. Each is a
				// separate component from the same moniker, so edits to one segment never touch
				// another.
				IAccountNumberGenerationSegment l_objAccGenSegment1 = NewComponent(m_ACCOUNTNUMBERGENERATIONSEGMENTMoniker) as IAccountNumberGenerationSegment;

				if (l_objAccGenSegment1 != null)
				{
					CompList.Add(l_objAccGenSegment1, m_ACCOUNTNUMBERGENERATIONSEGMENT1);
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenObj", this));
				}
			}

			if (l_rReturn.IsSuccess)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment2 = NewComponent(m_ACCOUNTNUMBERGENERATIONSEGMENTMoniker) as IAccountNumberGenerationSegment;

				if (l_objAccGenSegment2 != null)
				{
					CompList.Add(l_objAccGenSegment2, m_ACCOUNTNUMBERGENERATIONSEGMENT2);
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenObj", this));
				}
			}

			if (l_rReturn.IsSuccess)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment3 = NewComponent(m_ACCOUNTNUMBERGENERATIONSEGMENTMoniker) as IAccountNumberGenerationSegment;

				if (l_objAccGenSegment3 != null)
				{
					CompList.Add(l_objAccGenSegment3, m_ACCOUNTNUMBERGENERATIONSEGMENT3);
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenObj", this));
				}
			}

			if (l_rReturn.IsSuccess)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment4 = NewComponent(m_ACCOUNTNUMBERGENERATIONSEGMENTMoniker) as IAccountNumberGenerationSegment;

				if (l_objAccGenSegment4 != null)
				{
					CompList.Add(l_objAccGenSegment4, m_ACCOUNTNUMBERGENERATIONSEGMENT4);
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenObj", this));
				}
			}

			if (l_rReturn.IsSuccess)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment5 = NewComponent(m_ACCOUNTNUMBERGENERATIONSEGMENTMoniker) as IAccountNumberGenerationSegment;

				if (l_objAccGenSegment5 != null)
				{
					CompList.Add(l_objAccGenSegment5, m_ACCOUNTNUMBERGENERATIONSEGMENT5);
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenObj", this));
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Points the view at PageUrl. No data is loaded here.
		/// </summary>
		public override Result InitView()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += SetViewPage(PageUrl);

			return l_rReturn;
		}
		/// <summary>
		/// The order matters. CheckForDefaultRules makes sure a stored setup row exists for each
		/// account type before RenderAccountNumberGeneration loads the setup of the selected type.
		/// Each step is skipped if the previous one failed.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += base.InitialLoad();
			if (l_rReturn.IsSuccess)
			{
                l_rReturn += this.CheckForDefaultRules();
			}

			if (l_rReturn.IsSuccess)
			{
                l_rReturn += this.RenderAccountNumberGeneration();
			}
			return l_rReturn;
        }
        /// <summary>
        /// Makes sure every account type except None has a stored setup row, adding one with the
        /// Counter method when none is loaded. For each type it queries setups of that type ordered
        /// by key, takes the first key if any, and tries LoadByKey. The Add only happens when
        /// IsLoaded stays false.
        /// </summary>
        private Result CheckForDefaultRules() 
        {
            Result l_rReturn = Result.Success;
            // These filter and order collections are shared across loop iterations and emptied at
            // the top of each one. Each query therefore carries exactly one account-type condition
            // and one ordering.
            DBOperativeCollection l_objDbOperativeCollection = new DBOperativeCollection();
            DBOperativeCollection l_objOrderBy = new DBOperativeCollection();
            // Iterates enum names and parses each back to its value. The name NONE, compared in
            // upper case, is skipped, so a row is ensured for every other AccountType member.
            foreach (string l_sAccountType in Enum.GetNames(typeof(AccountType)))
            {
                // New collection and setup components are created on each iteration, so a key
                // copied for one account type is not carried over to the next.
                IAccountNumberGenerationSetupCollection l_objAccountGenSetupColl = ServerApplication.NewComponent("Welririx.Billing.AccountNumberGenerationSetupCollection", CurrentUser) as IAccountNumberGenerationSetupCollection;
                IAccountNumberGenerationSetup l_objAccountGenSetup = ServerApplication.NewComponent(m_ACCOUNTNUMBERGENERATIONSETUPMoniker, CurrentUser) as IAccountNumberGenerationSetup;
                l_objDbOperativeCollection.Clear();
                l_objOrderBy.Clear();
                if ((l_objAccountGenSetup != null) && (!l_sAccountType.ToUpper().Equals("NONE")))
                {
                    AccountType l_enmAccountType = (AccountType)System.Enum.Parse(typeof(AccountType), l_sAccountType);
                    l_objDbOperativeCollection.Add(new IDOperativeByCommonID("Billing", "AccountNumberGenerationSetup.AccountType", ComparisonOperator.equals, l_enmAccountType));
                    // Ascending key order makes element [0] the setup with the lowest key when
                    // several rows share an account type.
                    l_objOrderBy.Add(new IDOperativeByCommonID("Billing", "AccountNumberGenerationSetup.AccountNumberGenerationSetupKey", OrderByDirection.Ascending));

                    l_rReturn += l_objAccountGenSetupColl.Load(null,l_objDbOperativeCollection,l_objOrderBy);
                    if (l_rReturn.IsSuccess &&(l_objAccountGenSetupColl.Count > 0))
                    {
                        // The key is copied only when the query succeeded and returned rows.
                        // Otherwise the component keeps the key it was created with.
                        l_objAccountGenSetup.AccountNumberGenerationSetupKey = l_objAccountGenSetupColl[0].AccountNumberGenerationSetupKey;
                    }
                    // LoadByKey runs in both cases, and IsLoaded then decides whether a default
                    // row is added.
                    l_rReturn += l_objAccountGenSetup.LoadByKey();
                    if (!l_objAccountGenSetup.IsLoaded)
                    {
                        // A default row carries only the account type and the Counter method. No
                        // segments are added with it.
                        l_objAccountGenSetup.AccountType = l_enmAccountType;
                        l_objAccountGenSetup.IncrementMethod = AcctNumberGenerationMethod.Counter;
                        l_rReturn += l_objAccountGenSetup.Add();
                    }
                    
                }
            }
            return l_rReturn;
        }
        #endregion
        #region Event Handlers
		/// <summary>
		/// Enables the Save button and marks the applet not clean when any of the six components
		/// reports IsDirty. When none is dirty nothing changes, so this never disables Save again.
		/// Most handlers call it as their final step, so any edit reaching a component switches
		/// Save on.
		/// </summary>
		public Result OnValueChanged()
		{
			Result l_rReturn = Result.Success;

			IAccountNumberGenerationSetup l_objAccGenSetup = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSETUP) as IAccountNumberGenerationSetup;
			IAccountNumberGenerationSegment l_objAccGenSegment1 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT1) as IAccountNumberGenerationSegment;
			IAccountNumberGenerationSegment l_objAccGenSegment2 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT2) as IAccountNumberGenerationSegment;
			IAccountNumberGenerationSegment l_objAccGenSegment3 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT3) as IAccountNumberGenerationSegment;
			IAccountNumberGenerationSegment l_objAccGenSegment4 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT4) as IAccountNumberGenerationSegment;
			IAccountNumberGenerationSegment l_objAccGenSegment5 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT5) as IAccountNumberGenerationSegment;

			// All six components are dereferenced here. SetDefaultValues must have registered each
			// of them under its ID before any event reaches this method.
			if (l_objAccGenSetup.IsDirty()
				|| l_objAccGenSegment1.IsDirty()
				|| l_objAccGenSegment2.IsDirty()
				|| l_objAccGenSegment3.IsDirty()
				|| l_objAccGenSegment4.IsDirty()
				|| l_objAccGenSegment5.IsDirty()
				)
			{
				l_rReturn += Page.AddCommand(new CmdSetInternalButtonDisabled("btnSave", false));
				IsClean = false;
			}
			return l_rReturn;
		}
		/// <summary>
		/// Rebuilds the page for the account type currently held by the setup component. It toggles
		/// the test configuration template, reloads the setup for that type, swaps in and fills the
		/// increment method control, then reloads all five segments. RenderAccountNumberGeneration
		/// also calls it once on first load after FillAccountType has set Billing.
		/// </summary>
		public Result OnChangeAccountType()
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSetup l_objAccGenSetup = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSETUP) as IAccountNumberGenerationSetup;
			// The test configuration template is shown only for the Billing account type and
			// hidden for every other type.
			if (l_objAccGenSetup.AccountType == AccountType.Billing)
			{
				l_rReturn += Page.AddCommand(new CmdSetTextTemplateVisibility("ttTestConfiguration", true));
			}
			else
			{
				l_rReturn += Page.AddCommand(new CmdSetTextTemplateVisibility("ttTestConfiguration", false));
			}

			if (l_objAccGenSetup != null)
			{
				l_rReturn += OnValueChanged();
				if (l_rReturn.IsSuccess)
				{
					// Fills the setup component for the selected account type. FillIncrementMethod
					// and LoadAccountNumberGenerationSegment then read its IncrementMethod and
					// AccountNumberGenerationSetupKey.
					l_rReturn += l_objAccGenSetup.LoadAccountNumberGenerationSetup(l_objAccGenSetup.AccountType);
				}
				if (l_rReturn.IsSuccess)
				{
					// The increment method user control is swapped in first, so
					// FillIncrementMethod can find ddbIncrementMethod by ID.
					l_rReturn += SwapView(m_IncrementMethodUserContainer, PagePath + m_INCREMENTMETHODUserControl);
				}
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += FillIncrementMethod();
				}
				if (l_rReturn.IsSuccess)
				{
					// Passing false loads each stored segment by number and setup key, whatever
					// method it was saved under.
					l_rReturn += LoadAccountNumberGenerationSegment(l_objAccGenSetup, false);
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenOnChangeAccountType", this));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Opens the demo applet as a child with no arguments. It is reached from the
		/// ttTestConfiguration template, which OnChangeAccountType shows only for Billing.
		/// </summary>
		public Result OnClickTestConfiguration()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += base.CallChildApplet("Welririx.Billing.AccountNumberGenerationSetupDemoApplet", null, null);
			return l_rReturn;
		}
		/// <summary>
		/// Handles a new type on segment 1. It swaps segment 1's detail control to match the type,
		/// reloads segment 2's left control, and adjusts segment 2 so it is either selectable or
		/// cleared and disabled. It then refreshes the remaining-characters text, segment 2's
		/// separator and the Save state.
		/// </summary>
		public Result OnChangeSegmentType1()
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment1 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT1) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment1 != null)
			{
				l_rReturn += SwapSegments(l_objAccGenSegment1.SegmentType, m_SEGMENTUserContainer1, m_SEGMENT1);
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSeg11", this));
			}
			if (l_rReturn.IsSuccess)
			{
				// Segment 2's left control is reloaded before its dropdown is refilled or its
				// group area disabled. Both steps look the controls up by ID.
				l_rReturn += SwapView(m_LEFTSEGMENTUserContainer2, PagePath + m_LEFTSEGMENTTYPEUserControl2);
			}
			if (l_rReturn.IsSuccess)
			{
				// When segment 1 is in use, segment 2's dropdown offers Blank only if segment 3 is
				// Blank. This keeps blanks at the end. For example, with segment 3 set to Counter,
				// ddbSegmentType2 lists BusinessObject, Counter and Custom, plus the extra types
				// when the method is not Counter, but not Blank.
				if (l_objAccGenSegment1.SegmentType != AcctNoGenSegmentType.Blank)
				{
					if (l_rReturn.IsSuccess)
					{
						IAccountNumberGenerationSegment l_objAccGenSegment3 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT3) as IAccountNumberGenerationSegment;
						if (l_objAccGenSegment3 != null)
						{
							if (l_objAccGenSegment3.SegmentType != AcctNoGenSegmentType.Blank)
							{
								l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox2, false);
							}
							else
							{
								l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox2, true);
							}
						}
						else
						{
							l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSeg31", this));
						}
					}
				}
				else
				{
					// When segment 1 becomes Blank, segment 2's values are reset and its group
					// area is disabled. ClearSegment does not change segment 2's SegmentType.
					l_rReturn += ClearSegment(m_SEGMENT2);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += DisablePageControls(m_LEFTSEGMENTGroupArea2);
					}
				}
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				// Segment 2's separator checkbox lives in the left control just reloaded, so its
				// checked and enabled state is set again from the component.
				l_rReturn += SetSeparatorCheckBox(m_SEGMENT2);
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}
		/// <summary>
		/// Handles a new type on segment 2. Both neighbours' left controls (3 and 1) are reloaded,
		/// then their dropdowns are refilled according to the blank-at-the-end rule. Segment 3 is
		/// cleared and disabled when segment 2 becomes Blank.
		/// </summary>
		public Result OnChangeSegmentType2()
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment2 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT2) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment2 != null)
			{
				l_rReturn += SwapSegments(l_objAccGenSegment2.SegmentType, m_SEGMENTUserContainer2, m_SEGMENT2);
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += SwapView(m_LEFTSEGMENTUserContainer3, PagePath + m_LEFTSEGMENTTYPEUserControl3);
				}
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += SwapView(m_LEFTSEGMENTUserContainer1, PagePath + m_LEFTSEGMENTTYPEUserControl1);
				}
				if (l_rReturn.IsSuccess)
				{
					// When segment 2 is in use, segment 1 loses Blank because a blank may not
					// precede a used segment. Segment 3 gets Blank only when segment 4 is Blank.
					if (l_objAccGenSegment2.SegmentType != AcctNoGenSegmentType.Blank)
					{
						l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox1, false);
						if (l_rReturn.IsSuccess)
						{
							IAccountNumberGenerationSegment l_objAccGenSegment4 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT4) as IAccountNumberGenerationSegment;
							if (l_objAccGenSegment4 != null)
							{
								if (l_objAccGenSegment4.SegmentType != AcctNoGenSegmentType.Blank)
								{
									l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox3, false);
								}
								else
								{
									l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox3, true);
								}
							}
							else
							{
								l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSeg42", this));
							}
						}
					}
					else
					{
						// When segment 2 becomes Blank, segment 1 may be set to Blank again.
						// Segment 3's values are reset and its group area disabled, so it cannot
						// be filled while segment 2 is empty.
						l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox1, true);
						if (l_rReturn.IsSuccess)
						{
							l_rReturn += ClearSegment(m_SEGMENT3);
						}
						if (l_rReturn.IsSuccess)
						{
							l_rReturn += DisablePageControls(m_LEFTSEGMENTGroupArea3);
						}
					}
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSeg22", this));
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				// Separator checkboxes of both reloaded neighbours are restored. Segment 2's own
				// separator is not touched here.
				l_rReturn += SetSeparatorCheckBox(m_SEGMENT1);
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetSeparatorCheckBox(m_SEGMENT3);
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}
		/// <summary>
		/// Handles a new type on segment 3. In use, it enables segment 4 (Blank offered if segment
		/// 5 is Blank) and removes Blank from segment 2. When Blank, it re-offers Blank on segment
		/// 2 and clears and disables segment 4.
		/// </summary>
		public Result OnChangeSegmentType3()
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment3 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT3) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment3 != null)
			{
				l_rReturn += SwapSegments(l_objAccGenSegment3.SegmentType, m_SEGMENTUserContainer3, m_SEGMENT3);
				if (l_objAccGenSegment3.SegmentType != AcctNoGenSegmentType.Blank)
				{
					// The setup component is fetched here only to check that it is registered
					// before the neighbours are refilled.
					IAccountNumberGenerationSetup l_objAccGenSetup = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSETUP) as IAccountNumberGenerationSetup;
					if (l_objAccGenSetup != null)
					{
						// Segment 4's left control is reloaded before ddbSegmentType4 is filled.
						// Blank stays available there only when segment 5 is Blank.
						l_rReturn += SwapView(m_LEFTSEGMENTUserContainer4, PagePath + m_LEFTSEGMENTTYPEUserControl4);
						if (l_rReturn.IsSuccess)
						{
							IAccountNumberGenerationSegment l_objAccGenSegment5 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT5) as IAccountNumberGenerationSegment;
							if (l_objAccGenSegment5 != null)
							{
								if (l_objAccGenSegment5.SegmentType != AcctNoGenSegmentType.Blank)
								{
									l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox4, false);
								}
								else
								{
									l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox4, true);
								}
							}
							else
							{
								l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSegObj3", this));
							}
						}
						if (l_rReturn.IsSuccess)
						{
							l_rReturn += SwapView(m_LEFTSEGMENTUserContainer2, PagePath + m_LEFTSEGMENTTYPEUserControl2);
							if (l_rReturn.IsSuccess)
							{
								l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox2, false);
							}
						}
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenxSetObj3", this));
					}
				}
				else
				{
					// When segment 3 becomes Blank, segment 2's dropdown includes Blank again and
					// segment 4's values are reset. Segment 4's left control is reloaded before
					// its group area is disabled, so the disabling applies to the fresh controls.
					l_rReturn += SwapView(m_LEFTSEGMENTUserContainer2, PagePath + m_LEFTSEGMENTTYPEUserControl2);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox2, true);
					}
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += ClearSegment(m_SEGMENT4);
					}
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += SwapView(m_LEFTSEGMENTUserContainer4, PagePath + m_LEFTSEGMENTTYPEUserControl4);
						if (l_rReturn.IsSuccess)
						{
							l_rReturn += DisablePageControls(m_LEFTSEGMENTGroupArea4);
						}
					}
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenxSeg33", this));
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetSeparatorCheckBox(m_SEGMENT2);
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetSeparatorCheckBox(m_SEGMENT4);
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}

		/// <summary>
		/// Handles a new type on segment 4. It reloads the left controls of segments 3 and 5,
		/// refills their dropdowns, and clears and disables segment 5 when segment 4 becomes Blank.
		/// </summary>
		public Result OnChangeSegmentType4()
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment4 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT4) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment4 != null)
			{
				l_rReturn += SwapSegments(l_objAccGenSegment4.SegmentType, m_SEGMENTUserContainer4, m_SEGMENT4);
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += SwapView(m_LEFTSEGMENTUserContainer3, PagePath + m_LEFTSEGMENTTYPEUserControl3);
				}
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += SwapView(m_LEFTSEGMENTUserContainer5, PagePath + m_LEFTSEGMENTTYPEUserControl5);
				}
				if (l_rReturn.IsSuccess)
				{
					if (l_objAccGenSegment4.SegmentType != AcctNoGenSegmentType.Blank)
					{
						if (l_rReturn.IsSuccess)
						{
							// Segment 5 is always offered Blank, since no segment follows it.
							l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox5, true);
						}
						if (l_rReturn.IsSuccess)
						{
							l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox3, false);
						}
					}
					else
					{
						// Segment 4 is Blank here, so segment 3 may be Blank too. Segment 5's
						// values are reset and its group area disabled.
						l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox3, true);
						if (l_rReturn.IsSuccess)
						{
							l_rReturn += ClearSegment(m_SEGMENT5);
						}
						if (l_rReturn.IsSuccess)
						{
							l_rReturn += DisablePageControls(m_LEFTSEGMENTGroupArea5);
						}
					}
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSeg44", this));
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetSeparatorCheckBox(m_SEGMENT3);
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetSeparatorCheckBox(m_SEGMENT5);
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}
		/// <summary>
		/// Handles a new type on the last segment. Only segment 4 depends on it: ddbSegmentType4
		/// offers Blank exactly when segment 5 is Blank.
		/// </summary>
		public Result OnChangeSegmentType5()
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment5 = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT5) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment5 != null)
			{
				l_rReturn += SwapSegments(l_objAccGenSegment5.SegmentType, m_SEGMENTUserContainer5, m_SEGMENT5);
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += SwapView(m_LEFTSEGMENTUserContainer4, PagePath + m_LEFTSEGMENTTYPEUserControl4);
				}
				if (l_rReturn.IsSuccess)
				{
					if (l_objAccGenSegment5.SegmentType != AcctNoGenSegmentType.Blank)
					{
						l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox4, false);
					}
					else
					{
						l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDownBox4, true);
					}
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSeg55", this));
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetSeparatorCheckBox(m_SEGMENT4);
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}			
			return l_rReturn;
		}
		/// <summary>
		/// Reloads the segments after the increment method changes. Passing true makes
		/// LoadAccountNumberGenerationSegment keep only saved segments whose own setup carries the
		/// newly selected method. For example, switching from Location to Counter blanks every
		/// stored segment that was saved under Location.
		/// </summary>
		public Result OnChangeIncrementMethod()
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSetup l_objAccGenSetup = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSETUP) as IAccountNumberGenerationSetup;
			if (l_objAccGenSetup != null)
			{
				l_rReturn += LoadAccountNumberGenerationSegment(l_objAccGenSetup, true);
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSetChangeIncrementMethod", this));
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}
		/// <summary>
		/// Recomputes the remaining-characters text from the components' NumberOfDigits, then
		/// updates the Save state.
		/// </summary>
		public Result OnChangeNoOfCharacters()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += SetCharactersRemaining();
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}
		/// <summary>
		/// Applies the separator checkbox state of segment 1, then recounts, because a non-empty
		/// separator takes one character of the 27. The other four separator handlers differ only
		/// in the segment number.
		/// </summary>
		public Result OnClickSeparator1()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += SetSeparator(m_SEGMENT1);
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}
		public Result OnClickSeparator2()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += SetSeparator(m_SEGMENT2);
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn; 
		}
		public Result OnClickSeparator3()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += SetSeparator(m_SEGMENT3);
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}
		public Result OnClickSeparator4()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += SetSeparator(m_SEGMENT4);
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}
		public Result OnClickSeparator5()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += SetSeparator(m_SEGMENT5);
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += OnValueChanged();
			}
			return l_rReturn;
		}
		/// <summary>
		/// Runs page validation first. If it passes, a Yes/No confirmation box of 500 by 250 with
		/// No as the default button is shown, and its answer is delivered to
		/// OnCloseUpdateConfirmation. Nothing is saved in this method.
		/// </summary>
		public Result OnSaveAccountNumberGeneration()
		{
			Result l_rReturn = Result.Success;
			if (ValidatePageControls())
			{
				string l_sConfirmationMessage = NullDefault.StringDefault;
				l_rReturn += LoadLocalString(ref l_sConfirmationMessage, "UpdateWarning");
				l_rReturn += base.OpenMessageBox(l_sConfirmationMessage, CmdShowMessageBox.MessageBoxType.YesNo, "Updating Account Number Generation Setup", null, 500, 250, false, new EventDelegate(OnCloseUpdateConfirmation), CmdShowMessageBox.MessageBoxButton.No);
			}
			
			return l_rReturn;
		}
		/// <summary>
		/// Starts the save only when the first callback argument is non-null and converts to the
		/// string Ok. Any other answer leaves all data unchanged.
		/// </summary>
		public Result OnCloseUpdateConfirmation(params object[] obj)
		{
			Result l_rReturn = Result.Success;
			if (obj[0] != null && Converter.CastToString(obj[0]).Equals("Ok"))
			{
				l_rReturn += this.UpdateAccountNumberGeneration();
			}
			return l_rReturn;
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Builds a default setup for every account type except None: the Counter method plus a
		/// segment 1 of type Counter spanning all 27 characters. The default is added only when a
		/// lookup by account type reports no data. Once the accumulated result holds an error,
		/// later account types skip the lookup and the Add.
		/// </summary>
		private Result AddInitialData()
		{
			Result l_rReturn = Result.Success;
			foreach (string l_sAccountType in Enum.GetNames(typeof(AccountType)))
			{
				IAccountNumberGenerationSetup l_objAccGenSetup = ServerApplication.NewComponent(m_ACCOUNTNUMBERGENERATIONSETUPMoniker, CurrentUser) as IAccountNumberGenerationSetup;
				if (l_objAccGenSetup != null)
				{
					if (!l_sAccountType.ToUpper().Equals("NONE"))
					{
						l_objAccGenSetup.AccountType = (AccountType)System.Enum.Parse(typeof(AccountType), l_sAccountType);
						// A newly created component is checked before the defaults are applied.
						// Values it already holds other than Undefined or Blank are kept.
						if (l_objAccGenSetup.IncrementMethod == AcctNumberGenerationMethod.Undefined)
						{
							l_objAccGenSetup.IncrementMethod = AcctNumberGenerationMethod.Counter;
						}
						IAccountNumberGenerationSegment l_objAccGenSegment1 = ServerApplication.NewComponent(m_ACCOUNTNUMBERGENERATIONSEGMENTMoniker, CurrentUser) as IAccountNumberGenerationSegment;
						if (l_objAccGenSegment1 != null)
						{
							if (l_objAccGenSegment1.SegmentType == AcctNoGenSegmentType.Blank)
							{
								l_objAccGenSegment1.SegmentType = AcctNoGenSegmentType.Counter;
							}
							l_objAccGenSegment1.SegmentNumber = m_SEGMENT1;
							l_objAccGenSegment1.NumberOfDigits = m_TOTALCHARACTERS;
							l_objAccGenSetup.AccountNumberGenerationSegmentSetup.Add(l_objAccGenSegment1);
						}
						else
						{
							l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenxSegObjAddInitialData", this));
						}
						if (l_rReturn.IsSuccess)
						{
							// A second setup component performs the lookup by account type, so the
							// component being built keeps its unsaved values.
							IAccountNumberGenerationSetup l_objAccountGenSetup = NewComponent(m_ACCOUNTNUMBERGENERATIONSETUPMoniker) as IAccountNumberGenerationSetup;
							if (l_objAccountGenSetup != null)
							{
								l_rReturn += l_objAccountGenSetup.LoadAccountNumberGenerationSetup(l_objAccGenSetup.AccountType);
							}
							else
							{
								l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSetObjAddInitialData", this));
							}
							// IsNoDataFound is read on the accumulated result. A setup is added
							// only when the lookup succeeded and found nothing for that account
							// type.
							if (l_rReturn.IsSuccess && (l_rReturn.IsNoDataFound))
							{
								// Collection processing is switched on before Add, as
								// UpdateAccountNumberGeneration does before Update, with segment 1
								// already in AccountNumberGenerationSegmentSetup.
								l_objAccGenSetup.ProcessCollectionsRecursively = true;
								l_rReturn += l_objAccGenSetup.Add();
							}
						}
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSetObjAddInitialData", this));
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Prepares a freshly swapped-in business object control for one segment. Each generic
		/// control ID is renamed with the segment number appended, and the dropdown and
		/// leading-zero checkbox are bound to that segment's component and set from it. A step runs
		/// only if the previous ones succeeded, so the first missing control stops further
		/// renaming.
		/// </summary>
		private Result BindBusinessObjects(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment != null)
			{
				object l_oGroupArea = FindControl(m_BUSINESSOBJECTGroupArea);
				if (l_oGroupArea != null)
				{
					GroupArea l_gaBusinessObject = (GroupArea)l_oGroupArea;
					// For segment 2 the group area becomes gaBusinessObject2. The generic ID is
					// then no longer in use, and later code finds this copy by its suffixed name.
					l_gaBusinessObject.ID = m_BUSINESSOBJECTGroupArea + p_iSegmentNumber;
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("BusObjConNotFoundBindBusinessObjects", this));
				}
				if (l_rReturn.IsSuccess)
				{
					object l_oDataBoundGrouping = FindControl(m_BUSINESSOBJECTDropDown);
					if (l_oDataBoundGrouping != null)
					{
						DropDownBox l_ddbBusinessObject = (DropDownBox)l_oDataBoundGrouping;
						l_ddbBusinessObject.ID = m_BUSINESSOBJECTDropDown + p_iSegmentNumber;
						// The bind path is the segment's CompList ID plus a property. For segment
						// 2 that is AccountNumberGenerationSegment2.BusinessObjectMoniker, which
						// matches the ID registered in SetDefaultValues.
						l_ddbBusinessObject.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".BusinessObjectMoniker";
						// The dropdown is preselected only when the stored moniker differs from
						// NullDefault.StringDefault. Otherwise the dropdown's own initial
						// selection stands.
						if (l_objAccGenSegment.BusinessObjectMoniker != NullDefault.StringDefault)
						{
							l_ddbBusinessObject.SelectedValue = l_objAccGenSegment.BusinessObjectMoniker;
						}
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("BusObjGroupConNotFoundBindBusinessObjects", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_BusinessObject = FindControl(m_BUSINESSOBJECTMONIKERLabel);
					if (l_BusinessObject != null)
					{
						Label l_lblBusinessObject = (Label)l_BusinessObject;
						l_lblBusinessObject.ID = m_BUSINESSOBJECTMONIKERLabel + p_iSegmentNumber;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("BusMonLabelConNotFoundinBindBusinessObjects", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_LeadingZero = FindControl(m_BUSINESSOBJECTLEADINGZEROCheckBox);
					if (l_LeadingZero != null)
					{
						CheckBox l_chkLeadingZero = (CheckBox)l_LeadingZero;
						l_chkLeadingZero.ID = m_BUSINESSOBJECTLEADINGZEROCheckBox + p_iSegmentNumber;
						l_chkLeadingZero.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".HasLeadingZeros";
						l_chkLeadingZero.Checked = l_objAccGenSegment.HasLeadingZeros;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("BusCheckBoxConNotFoundinBindBusinessObjects", this));
					}

				}

			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSegObjBindBusinessObjects", this));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Prepares the shared start-at control used by Counter, Location and Owner segments, and
		/// by OwnTen when no Owner or Indicator segment precedes it. StartAt is bound and shown as
		/// text through Converter. HasLeadingZeros is bound to the checkbox, and the group area and
		/// label are renamed with the segment number.
		/// </summary>
		private Result BindCounterLocationOwnerInc(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment != null)
			{
				object l_oGroupArea = FindControl(m_COUNTERLOCATIONOWNERINCGroupArea);
				if (l_oGroupArea != null)
				{
					GroupArea l_gaCounterLocationOwnerInc = (GroupArea)l_oGroupArea;
					l_gaCounterLocationOwnerInc.ID = m_COUNTERLOCATIONOWNERINCGroupArea + p_iSegmentNumber;
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CounterLocationConNotFoundinBindCounterLocationOwnerInc", this));
				}
				if (l_rReturn.IsSuccess)
				{
					object l_CounterLocationOwnerIncStartAt = FindControl(m_COUNTERLOCATIONOWNERINCSTARTATEditBox);
					if (l_CounterLocationOwnerIncStartAt != null)
					{
						EditBox l_ebCounterLocationOwnerIncStartAt = (EditBox)l_CounterLocationOwnerIncStartAt;
						// The suffixed edit box ID, such as ebCounterLocationOwnerIncStartAt3, is
						// the one ValidateSegmentFields attaches the start-at length message to.
						l_ebCounterLocationOwnerIncStartAt.ID = m_COUNTERLOCATIONOWNERINCSTARTATEditBox + p_iSegmentNumber;
						l_ebCounterLocationOwnerIncStartAt.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".StartAt";
						l_ebCounterLocationOwnerIncStartAt.Text = Converter.CastToString(l_objAccGenSegment.StartAt);
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CounterEditBoxConNotFoundinBindCounterLocationOwnerInc", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_oCounterLocationOwnerIncStartAt = FindControl(m_COUNTERLOCATIONOWNERINCSTARTATLabel);
					if (l_oCounterLocationOwnerIncStartAt != null)
					{
						Label l_lblCounterLocationOwnerIncStartAt = (Label)l_oCounterLocationOwnerIncStartAt;
						l_lblCounterLocationOwnerIncStartAt.ID = m_COUNTERLOCATIONOWNERINCSTARTATLabel + p_iSegmentNumber;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CounterLabelNotFoundinBindCounterLocationOwnerInc", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_LeadingZero = FindControl(m_COUNTERLOCATIONOWNERINCSTARTATLEADINGZEROCheckBox);
					if (l_LeadingZero != null)
					{
						CheckBox l_chkCounterLocationOwnerIncStartAtLeadingZero = (CheckBox)l_LeadingZero;
						l_chkCounterLocationOwnerIncStartAtLeadingZero.ID = m_COUNTERLOCATIONOWNERINCSTARTATLEADINGZEROCheckBox + p_iSegmentNumber;
						l_chkCounterLocationOwnerIncStartAtLeadingZero.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".HasLeadingZeros";
						l_chkCounterLocationOwnerIncStartAtLeadingZero.Checked = l_objAccGenSegment.HasLeadingZeros;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CounterLeadingZeroCheckBoxConNotFoundinBindCounterLocationOwnerInc", this));
					}
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSegObjBindCounterLocationOwnerInc", this));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Prepares the custom value control: the group area, label and edit box are renamed with
		/// the segment number, and the edit box is bound to CustomValue. ValidateSegmentFields
		/// later requires the text length to equal NumberOfDigits.
		/// </summary>
		private Result BindCustomValues(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment != null)
			{
				object l_oGroupArea = FindControl(m_CUSTOMVALUEGroupArea);
				if (l_oGroupArea != null)
				{
					GroupArea l_gaCustomValue = (GroupArea)l_oGroupArea;
					l_gaCustomValue.ID = m_CUSTOMVALUEGroupArea + p_iSegmentNumber;
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CustomGroupAreaConNotFoundinBindCustomValues", this));
				}
				if (l_rReturn.IsSuccess)
				{
					object l_oCustomValue = FindControl(m_CUSTOMVALUELabel);
					if (l_oCustomValue != null)
					{
						Label l_lblCustomValue = (Label)l_oCustomValue;
						l_lblCustomValue.ID = m_CUSTOMVALUELabel + p_iSegmentNumber;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CustomLabelConNotFoundinBindCustomValues", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_CustomValueValue = FindControl(m_CUSTOMVALUEVALUEEditBox);
					if (l_CustomValueValue != null)
					{
						EditBox l_ebCustomValueValue = (EditBox)l_CustomValueValue;
						l_ebCustomValueValue.ID = m_CUSTOMVALUEVALUEEditBox + p_iSegmentNumber;
						l_ebCustomValueValue.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".CustomValue";
						l_ebCustomValueValue.Text = l_objAccGenSegment.CustomValue;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CustomEditBoxNotFoundinBindCustomValues", this));
					}
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSegObjBindCustomValues", this));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Prepares the indicator control. Owner and tenant indicator edit boxes are bound and
		/// filled from the segment, and the group area and labels are renamed with the segment
		/// number. When saving, each indicator's length must equal the segment's NumberOfDigits.
		/// </summary>
		private Result BindIndicator(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment != null)
			{
				object l_oGroupArea = FindControl(m_INDICATORGroupArea);
				if (l_oGroupArea != null)
				{
					GroupArea l_gaIndicator = (GroupArea)l_oGroupArea;
					l_gaIndicator.ID = m_INDICATORGroupArea + p_iSegmentNumber;
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("IndicatorGroupAeraNotFoundinBindIndicator", this));
				}
				if (l_rReturn.IsSuccess)
				{
					object l_oOwnerIndicator = FindControl(m_OWNERINDICATORLabel);
					if (l_oOwnerIndicator != null)
					{
						Label l_lblOwnerIndicator = (Label)l_oOwnerIndicator;
						l_lblOwnerIndicator.ID = m_OWNERINDICATORLabel + p_iSegmentNumber;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OwnerIndicatorLabelNotFoundinBindIndicator", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_oTenantIndicator = FindControl(m_TENANTINDICATORLabel);
					if (l_oTenantIndicator != null)
					{
						Label l_lblTenantIndicator = (Label)l_oTenantIndicator;
						l_lblTenantIndicator.ID = m_TENANTINDICATORLabel + p_iSegmentNumber;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("TenantIndicatorLabelNotFoundinBindIndicator", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_OwnerIndicatorEditBox = FindControl(m_OWNERINDICATOREditBox);
					if (l_OwnerIndicatorEditBox != null)
					{
						EditBox l_ebOwnerIndicator = (EditBox)l_OwnerIndicatorEditBox;
						l_ebOwnerIndicator.ID = m_OWNERINDICATOREditBox + p_iSegmentNumber;
						l_ebOwnerIndicator.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".OwnerIndicator";
						l_ebOwnerIndicator.Text = l_objAccGenSegment.OwnerIndicator;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OwnerIndicatorEditBoxNotFoundinBindIndicator", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_TenantIndicatorEditBox = FindControl(m_TENANTINDICATOREditBox);
					if (l_TenantIndicatorEditBox != null)
					{
						EditBox l_ebTenantIndicator = (EditBox)l_TenantIndicatorEditBox;
						l_ebTenantIndicator.ID = m_TENANTINDICATOREditBox + p_iSegmentNumber;
						l_ebTenantIndicator.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".TenantIndicator";
						l_ebTenantIndicator.Text = l_objAccGenSegment.TenantIndicator;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("TenantIndicatorEditBoxNotFoundinBindIndicator", this));
					}
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSegObjBindBusinessObjects", this));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Prepares the owner-tenant control variant loaded when the first Owner or Indicator
		/// segment found is an Indicator. It binds StartAt, HasLeadingZeros and
		/// CountOwnerSeparately, the last to the display-owner checkbox, renaming each control with
		/// the segment number.
		/// </summary>
		private Result BindOwnerTenantIncrementorWithIndicator(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment != null)
			{
				object l_oGroupArea = FindControl(m_OWNERTENANTWITHINDICATORGroupArea);
				if (l_oGroupArea != null)
				{
					GroupArea l_gaOwnerTenantWithIndicator = (GroupArea)l_oGroupArea;
					l_gaOwnerTenantWithIndicator.ID = m_OWNERTENANTWITHINDICATORGroupArea + p_iSegmentNumber;
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OwnerTenantGroupAreaNotFoundBindOwnerTenantIncrementorWithIndicator", this));
				}
				if (l_rReturn.IsSuccess)
				{
					object l_oOwnerWithStartAt = FindControl(m_OWNERWITHINDICATORSTARTATEditBox);
					if (l_oOwnerWithStartAt != null)
					{
						EditBox l_ebOwnerWithStartAt = (EditBox)l_oOwnerWithStartAt;
						l_ebOwnerWithStartAt.ID = m_OWNERWITHINDICATORSTARTATEditBox + p_iSegmentNumber;
						l_ebOwnerWithStartAt.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".StartAt";
						l_ebOwnerWithStartAt.Text = Converter.CastToString(l_objAccGenSegment.StartAt);
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OwnerStartEditBoxNotFoundBindOwnerTenantIncrementorWithIndicator", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_oOwnerWithIndicatorStartAt = FindControl(m_OWNERWITHINDICATORSTARTATLabel);
					if (l_oOwnerWithIndicatorStartAt != null)
					{
						Label l_lblOwnerWithIndicatorStartAt = (Label)l_oOwnerWithIndicatorStartAt;
						l_lblOwnerWithIndicatorStartAt.ID = m_OWNERWITHINDICATORSTARTATLabel + p_iSegmentNumber;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OwnerStartLabelNotFoundBindOwnerTenantIncrementorWithIndicator", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_OwnerLeadingZero = FindControl(m_OWNERWITHINDICATORSTARTATLEADINGZEROCheckBox);
					if (l_OwnerLeadingZero != null)
					{
						CheckBox l_chkOwnerWithIndicatorStartAtLeadingZero = (CheckBox)l_OwnerLeadingZero;
						l_chkOwnerWithIndicatorStartAtLeadingZero.ID = m_OWNERWITHINDICATORSTARTATLEADINGZEROCheckBox + p_iSegmentNumber;
						l_chkOwnerWithIndicatorStartAtLeadingZero.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".HasLeadingZeros";
						l_chkOwnerWithIndicatorStartAtLeadingZero.Checked = l_objAccGenSegment.HasLeadingZeros;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OwnerStartLeadingZeroCheckBoxNotFoundBindOwnerTenantIncrementorWithIndicator", this));
					}

				}
				if (l_rReturn.IsSuccess)
				{
					object l_DisplayOwner = FindControl(m_DISPLAYOWNERWITHINDICATORCheckBox);
					if (l_DisplayOwner != null)
					{
						CheckBox l_chkDisplayOwnerWithIndicator = (CheckBox)l_DisplayOwner;
						l_chkDisplayOwnerWithIndicator.ID = m_DISPLAYOWNERWITHINDICATORCheckBox + p_iSegmentNumber;
						l_chkDisplayOwnerWithIndicator.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".CountOwnerSeparately";
						l_chkDisplayOwnerWithIndicator.Checked = l_objAccGenSegment.CountOwnerSeparately;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("DisplayOwnerCheckBoxNotFoundBindOwnerTenantIncrementorWithIndicator", this));
					}
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSegObjBindOwnerTenantIncrementorWithIndicator", this));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Prepares the owner-tenant control variant loaded when the first Owner or Indicator
		/// segment found is an Owner. It binds StartAt, HasLeadingZeros, isDisplayOwnerAs and
		/// DisplayOwnerAs, the last shown as text. Each step depends on the success of the ones
		/// before it.
		/// </summary>
		private Result BindOwnerTenantIncrementorWithOwner(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment != null)
			{
				object l_oGroupArea = FindControl(m_OWNERTENANTWITHOWNERGroupArea);
				if (l_oGroupArea != null)
				{
					GroupArea l_gaOwnerTenantWithOwner = (GroupArea)l_oGroupArea;
					l_gaOwnerTenantWithOwner.ID = m_OWNERTENANTWITHOWNERGroupArea + p_iSegmentNumber;
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OwnerTenantGroupAreaNotFoundBindOwnerTenantIncrementorWithOwner", this));
				}
				if (l_rReturn.IsSuccess)
				{
					object l_oOwnerWithOwnerStartAt = FindControl(m_OWNERTENANTWITHOWNERSTARTATLabel);
					if (l_oOwnerWithOwnerStartAt != null)
					{
						Label l_lblOwnerOwnerTenantWithOwnerStartAt = (Label)l_oOwnerWithOwnerStartAt;
						l_lblOwnerOwnerTenantWithOwnerStartAt.ID = m_OWNERTENANTWITHOWNERSTARTATLabel + p_iSegmentNumber;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OwnerTenantOwnerStartLableNotFoundBindOwnerTenantIncrementorWithOwner", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_OwnerWithStartAt = FindControl(m_OWNERTENANTWITHOWNERSTARTATEditBox);
					if (l_OwnerWithStartAt != null)
					{
						EditBox l_ebOwnerOwnerTenantWithOwnerStartAt = (EditBox)l_OwnerWithStartAt;
						l_ebOwnerOwnerTenantWithOwnerStartAt.ID = m_OWNERTENANTWITHOWNERSTARTATEditBox + p_iSegmentNumber;
						l_ebOwnerOwnerTenantWithOwnerStartAt.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".StartAt";
						l_ebOwnerOwnerTenantWithOwnerStartAt.Text = Converter.CastToString(l_objAccGenSegment.StartAt);
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OwnerTenantOwnerEditBoxNotFoundBindOwnerTenantIncrementorWithOwner", this));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_OwnerWithOwnerLeadingZero = FindControl(m_OWNERTENANTWITHOWNERLEADINGZEROCheckBox);
					if (l_OwnerWithOwnerLeadingZero != null)
					{
						CheckBox l_chkOwnerOwnerTenantWithOwnerStartAtLeadingZero = (CheckBox)l_OwnerWithOwnerLeadingZero;
						l_chkOwnerOwnerTenantWithOwnerStartAtLeadingZero.ID = m_OWNERTENANTWITHOWNERLEADINGZEROCheckBox + p_iSegmentNumber;
						l_chkOwnerOwnerTenantWithOwnerStartAtLeadingZero.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".HasLeadingZeros";
						l_chkOwnerOwnerTenantWithOwnerStartAtLeadingZero.Checked = l_objAccGenSegment.HasLeadingZeros;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_OwnerTenantOnwerLeadingZeroEditBoxNotFoundBindOwnerTenantIncrementorWithOwner"));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_DisplayOwner = FindControl(m_OWNERTENANTWITHOWNERDISPLAYOWNERASCheckBox);
					if (l_DisplayOwner != null)
					{
						CheckBox l_chkOwnerOwnerTenantWithOwnerDisplayOwnerAs = (CheckBox)l_DisplayOwner;
						l_chkOwnerOwnerTenantWithOwnerDisplayOwnerAs.ID = m_OWNERTENANTWITHOWNERDISPLAYOWNERASCheckBox + p_iSegmentNumber;
						l_chkOwnerOwnerTenantWithOwnerDisplayOwnerAs.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".isDisplayOwnerAs";
						l_chkOwnerOwnerTenantWithOwnerDisplayOwnerAs.Checked = l_objAccGenSegment.isDisplayOwnerAs;
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_OwnerTenantOwnerDisplayCheckBoxNotFoundBindOwnerTenantIncrementorWithOwner"));
					}
				}
				if (l_rReturn.IsSuccess)
				{
					object l_oOwnerWithDisplayOwner = FindControl(m_OWNERTENANTWITHOWNERDISPLAYOWNERASEditBox);
					if (l_oOwnerWithDisplayOwner != null)
					{
						EditBox l_ebOwnerOwnerTenantWithOwnerDisplayOwnerAs = (EditBox)l_oOwnerWithDisplayOwner;
						l_ebOwnerOwnerTenantWithOwnerDisplayOwnerAs.ID = m_OWNERTENANTWITHOWNERDISPLAYOWNERASEditBox + p_iSegmentNumber;
						l_ebOwnerOwnerTenantWithOwnerDisplayOwnerAs.Bind = m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber + ".DisplayOwnerAs";
						l_ebOwnerOwnerTenantWithOwnerDisplayOwnerAs.Text = Converter.CastToString(l_objAccGenSegment.DisplayOwnerAs);
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_OwnerTenantOwnerDisplayEditBoxNotFoundBindOwnerTenantIncrementorWithOwner"));
					}
				}

			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null Account Number Generation Segment object in BindBusinessObjects().");
			}
			return l_rReturn;
		}
		/// <summary>
		/// Chooses which bind method serves an OwnTen segment by scanning segments 1 to 5 for the
		/// first Owner or Indicator. This scan must stay identical to the one in
		/// SwapOwnerTenantSegment, so the bind looks for the controls of the variant that was
		/// actually loaded.
		/// </summary>
		private Result BindOwnerTenantSegment(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			bool l_bOwner = NullDefault.BoolDefault;
			bool l_bIndicator = NullDefault.BoolDefault;
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccGenSegment != null)
				{
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Owner)
					{
						l_bOwner = true;
						// The scan stops at the first match. With segment 1 Indicator and segment
						// 4 Owner, only l_bIndicator is set, so the indicator variant is bound.
						// With neither type present, the counter and location control is bound.
						break;
					}
					else if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Indicator)
					{
						l_bIndicator = true;
						break;
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjDeleteAccountNumberGeneration", i));
				}
			}
			if (l_rReturn.IsSuccess)
			{
				if (l_bOwner)
				{
					l_rReturn += BindOwnerTenantIncrementorWithOwner(p_iSegmentNumber);
				}
				else if (l_bIndicator)
				{
					l_rReturn += BindOwnerTenantIncrementorWithIndicator(p_iSegmentNumber);
				}
				else
				{
					l_rReturn += BindCounterLocationOwnerInc(p_iSegmentNumber);
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Dispatches binding by segment type. Counter, Location and Owner share
		/// BindCounterLocationOwnerInc. Blank has no case, so it binds nothing and returns success.
		/// </summary>
		private Result BindSegmentValues(AcctNoGenSegmentType p_eSegmentType, int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			switch (p_eSegmentType)
			{
				case AcctNoGenSegmentType.BusinessObject:
					l_rReturn += BindBusinessObjects(p_iSegmentNumber);
					break;
				case AcctNoGenSegmentType.Counter:
					l_rReturn += BindCounterLocationOwnerInc(p_iSegmentNumber);
					break;
				case AcctNoGenSegmentType.Indicator:
					l_rReturn += BindIndicator(p_iSegmentNumber);
					break;
				case AcctNoGenSegmentType.Location:
					l_rReturn += BindCounterLocationOwnerInc(p_iSegmentNumber);
					break;
				case AcctNoGenSegmentType.Owner:
					l_rReturn += BindCounterLocationOwnerInc(p_iSegmentNumber);
					break;
				case AcctNoGenSegmentType.OwnTen:
					l_rReturn += BindOwnerTenantSegment(p_iSegmentNumber);
					break;
				case AcctNoGenSegmentType.Custom:
					l_rReturn += BindCustomValues(p_iSegmentNumber);
					break;
			}
			return l_rReturn;
		}
		/// <summary>
		/// Binds using the type currently stored on the segment component rather than a passed-in
		/// type. SwapSegments calls it after loading the detail control.
		/// </summary>
		private Result BindSegmentValues(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;
			if (l_objAccGenSegment != null)
			{
				l_rReturn += BindSegmentValues(l_objAccGenSegment.SegmentType, p_iSegmentNumber);
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjBindSegmentValues"));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Resets every value field of a segment to its NullDefault value. SegmentType and
		/// SegmentNumber are left unchanged, so callers that want the segment Blank set SegmentType
		/// themselves, as LoadAccountNumberGenerationSegment does.
		/// </summary>
		private Result ClearSegment(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			IAccountNumberGenerationSegment l_objAccountGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;

			if (l_objAccountGenSegment != null)
			{
				l_objAccountGenSegment.NumberOfDigits = NullDefault.IntDefault;
				l_objAccountGenSegment.Separator = NullDefault.StringDefault;
				l_objAccountGenSegment.BusinessObjectMoniker = NullDefault.StringDefault;
				l_objAccountGenSegment.StartAt = NullDefault.IntDefault;
				l_objAccountGenSegment.CountOwnerSeparately = NullDefault.BoolDefault;
				l_objAccountGenSegment.CustomValue = NullDefault.StringDefault;
				l_objAccountGenSegment.DisplayOwnerAs = NullDefault.IntDefault;
				l_objAccountGenSegment.HasLeadingZeros = NullDefault.BoolDefault;
				l_objAccountGenSegment.isDisplayOwnerAs = NullDefault.BoolDefault;
				l_objAccountGenSegment.OwnerIndicator = NullDefault.StringDefault;
				l_objAccountGenSegment.TenantIndicator = NullDefault.StringDefault;
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjClearSegment"));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Removes the stored segment with the given number under the given setup key. A fresh
		/// component is loaded and deleted only when data was found, so deleting a segment that was
		/// never saved is not an error.
		/// </summary>
		private Result DeleteAccountNumberGeneration(int p_iAccountNumberGenerationSetupKey, int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;

			IAccountNumberGenerationSegment l_objAccountNumberGenerationSegment = NewComponent(m_ACCOUNTNUMBERGENERATIONSEGMENTMoniker) as IAccountNumberGenerationSegment;

			if (l_objAccountNumberGenerationSegment != null)
			{
				l_rReturn += l_objAccountNumberGenerationSegment.LoadAccountNumberGenerationSegment(p_iSegmentNumber, p_iAccountNumberGenerationSetupKey);
				if (l_rReturn.IsSuccess && (!l_rReturn.IsNoDataFound))
				{
					l_rReturn += l_objAccountNumberGenerationSegment.Delete();
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjDeleteAccountNumberGeneration", p_iSegmentNumber));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Disables only the direct children of the group area, and only EditBox, DropDownBox,
		/// CheckBox and Grid. Other controls and nested children stay as they are. It always
		/// returns success.
		/// </summary>
		private Result DisablePageControls(GroupArea p_gaGroupArea)
		{
			Result l_rReturn = Result.Success;
			foreach (System.Web.UI.Control l_oControl in p_gaGroupArea.Controls)
			{
				if (l_oControl is EditBox)
				{
					((EditBox)l_oControl).Enabled = false;
				}
				else if (l_oControl is DropDownBox)
				{
					((DropDownBox)l_oControl).Enabled = false;
				}
				else if (l_oControl is CheckBox)
				{
					((CheckBox)l_oControl).Enabled = false;
				}
				else if (l_oControl is Grid)
				{
					((Grid)l_oControl).Enabled = false;
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Looks up the group area by ID and disables its input controls. A missing group area
		/// yields a NOTFOUNDControl error.
		/// </summary>
		private Result DisablePageControls(string p_sGroupAreaName)
		{
			Result l_rReturn = Result.Success;
			object l_oGroupArea = FindControl(p_sGroupAreaName);
			if (l_oGroupArea != null)
			{
				GroupArea l_gaDisableGroupArea = (GroupArea)l_oGroupArea;
				l_rReturn += DisablePageControls(l_gaDisableGroupArea);
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_GroupAreaNotFoundinDisablePageControls"));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Shows a localized message. The message ID is the starting text passed by reference to
		/// the lookup. A control ID with a positive length routes the text to that control's
		/// validation message; otherwise it opens an OK message box captioned with the page title.
		/// </summary>
		private Result DisplayMessage(string p_sMessageID, string p_sControlID)
		{
			Result l_rReturn = Result.Success;
			
			string l_sConfirmationMessage = p_sMessageID;
			l_rReturn += ServerApplication.Strings.LoadLocalString(ref l_sConfirmationMessage, this, p_sMessageID);
			
			if (l_rReturn.IsSuccess)
			{
				if (p_sControlID.Length > 0)
				{
					l_rReturn += Page.AddCommand(new CmdSetValidationMsg(p_sControlID, l_sConfirmationMessage));
				}
				else
				{
					l_rReturn += base.OpenMessageBox(l_sConfirmationMessage, CmdShowMessageBox.MessageBoxType.OK, m_ACCOUNTNUMBERGENERATIONTitle,NullDefault.StringDefault,null,null);
				}
			}

			return l_rReturn;
		}
		/// <summary>
		/// Fills the account type dropdown with Billing, Ownership and Service, each shown by enum
		/// name with its integer value, then sets the setup to Billing so the first load shows
		/// Billing. Items are added without clearing. The only caller in this class is
		/// RenderAccountNumberGeneration.
		/// </summary>
		private Result FillAccountType()
		{
			Result l_rReturn = Result.Success;
			DropDownBox l_ddbAccountType = FindControl(m_ACCOUNTTYPEDropDownBox) as DropDownBox;
			if (l_ddbAccountType != null)
			{
				l_ddbAccountType.Items.Add(new DropDownItem(Converter.CastToString(AccountType.Billing), Converter.CastToString(Converter.CastToInt(AccountType.Billing)), NullDefault.StringDefault));
				l_ddbAccountType.Items.Add(new DropDownItem(Converter.CastToString(AccountType.Ownership), Converter.CastToString(Converter.CastToInt(AccountType.Ownership)), NullDefault.StringDefault));
				l_ddbAccountType.Items.Add(new DropDownItem(Converter.CastToString(AccountType.Service), Converter.CastToString(Converter.CastToInt(AccountType.Service)), NullDefault.StringDefault));
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_AccTypeNotFoundinFillAccountType"));
			}
			if (l_rReturn.IsSuccess)
			{
				IAccountNumberGenerationSetup l_objAccGenSetup = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSETUP) as IAccountNumberGenerationSetup;
				if (l_objAccGenSetup != null)
				{
					l_objAccGenSetup.AccountType = AccountType.Billing;
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSetObjFillAccountType"));
				}
			}
			
			return l_rReturn;
		}
		/// <summary>
		/// Rebuilds the increment method list for the setup's account type and makes sure the setup
		/// holds a valid method. The list is cleared first, so repeated calls from
		/// OnChangeAccountType do not duplicate entries.
		/// </summary>
		private Result FillIncrementMethod()
		{
			Result l_rReturn = Result.Success;
			DropDownBox l_ddbIncrementMethod = FindControl(m_INCREMENTMETHODDropDownBox) as DropDownBox;
			if (l_ddbIncrementMethod != null)
			{
				IAccountNumberGenerationSetup l_objAccGenSetup = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSETUP) as IAccountNumberGenerationSetup;
				if (l_objAccGenSetup != null)
				{
					l_ddbIncrementMethod.Items.Clear();
					// Billing, Service, Customer and None offer both Location and Counter. A
					// stored method other than Undefined is selected; an Undefined one becomes
					// Counter.
					if (l_objAccGenSetup.AccountType == AccountType.Billing || l_objAccGenSetup.AccountType == AccountType.Service || l_objAccGenSetup.AccountType == AccountType.Customer || l_objAccGenSetup.AccountType == AccountType.None)
					{
						l_ddbIncrementMethod.Items.Add(new DropDownItem(Converter.CastToString(AcctNumberGenerationMethod.Location), Converter.CastToString(Converter.CastToInt(AcctNumberGenerationMethod.Location)), NullDefault.StringDefault));
						l_ddbIncrementMethod.Items.Add(new DropDownItem(Converter.CastToString(AcctNumberGenerationMethod.Counter), Converter.CastToString(Converter.CastToInt(AcctNumberGenerationMethod.Counter)), NullDefault.StringDefault));
						if (l_objAccGenSetup.IncrementMethod != AcctNumberGenerationMethod.Undefined)
						{
							l_ddbIncrementMethod.SelectedText = Converter.CastToString(l_objAccGenSetup.IncrementMethod);
						}
						else
						{
							l_ddbIncrementMethod.SelectedText = Converter.CastToString(AcctNumberGenerationMethod.Counter);
							l_objAccGenSetup.IncrementMethod = AcctNumberGenerationMethod.Counter;
						}
					}
					else
					{
						// Any other account type, such as Ownership, gets only Counter, and the
						// setup is forced to Counter.
						l_ddbIncrementMethod.Items.Add(new DropDownItem(Converter.CastToString(AcctNumberGenerationMethod.Counter), Converter.CastToString(Converter.CastToInt(AcctNumberGenerationMethod.Counter)), NullDefault.StringDefault));
						l_objAccGenSetup.IncrementMethod = AcctNumberGenerationMethod.Counter;
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSetFillIncrementMethod"));
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_IncMethodNotFoundFillIncrementMethod"));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Rebuilds one segment type dropdown. Values here are enum names, not integers. With
		/// p_bNone true, Blank is listed first. BusinessObject, Counter and Custom are always
		/// offered. The list is cleared first so refills do not duplicate items.
		/// </summary>
		private Result FillSegmentType(string p_sControlID, bool p_bNone)
		{
			Result l_rReturn = Result.Success;
			DropDownBox l_ddSegmentType = FindControl(p_sControlID) as DropDownBox;
			if (l_ddSegmentType != null)
			{
				l_ddSegmentType.Items.Clear();
				if (p_bNone)
				{
					l_ddSegmentType.Items.Add(new DropDownItem(Converter.CastToString(AcctNoGenSegmentType.Blank), Converter.CastToString(AcctNoGenSegmentType.Blank), NullDefault.StringDefault));
				}
				l_ddSegmentType.Items.Add(new DropDownItem(Converter.CastToString(AcctNoGenSegmentType.BusinessObject), Converter.CastToString(AcctNoGenSegmentType.BusinessObject), NullDefault.StringDefault));
				l_ddSegmentType.Items.Add(new DropDownItem(Converter.CastToString(AcctNoGenSegmentType.Counter), Converter.CastToString(AcctNoGenSegmentType.Counter), NullDefault.StringDefault));
				l_ddSegmentType.Items.Add(new DropDownItem(Converter.CastToString(AcctNoGenSegmentType.Custom), Converter.CastToString(AcctNoGenSegmentType.Custom), NullDefault.StringDefault));
				IAccountNumberGenerationSetup l_objAccGenSetup = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSETUP) as IAccountNumberGenerationSetup;
				if (l_objAccGenSetup != null)
				{
					// Indicator, Location, Owner and OwnTen are offered only when the setup's
					// method is not Counter. Under Counter, a dropdown built with p_bNone true
					// lists Blank, BusinessObject, Counter and Custom.
					if (l_objAccGenSetup.IncrementMethod != AcctNumberGenerationMethod.Counter)
					{
						l_ddSegmentType.Items.Add(new DropDownItem(Converter.CastToString(AcctNoGenSegmentType.Indicator), Converter.CastToString(AcctNoGenSegmentType.Indicator), NullDefault.StringDefault));
						l_ddSegmentType.Items.Add(new DropDownItem(Converter.CastToString(AcctNoGenSegmentType.Location), Converter.CastToString(AcctNoGenSegmentType.Location), NullDefault.StringDefault));
						l_ddSegmentType.Items.Add(new DropDownItem(Converter.CastToString(AcctNoGenSegmentType.Owner), Converter.CastToString(AcctNoGenSegmentType.Owner), NullDefault.StringDefault));
						l_ddSegmentType.Items.Add(new DropDownItem(Converter.CastToString(AcctNoGenSegmentType.OwnTen), Converter.CastToString(AcctNoGenSegmentType.OwnTen), NullDefault.StringDefault));
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSetObjFillAccountType"));
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_SegTypeNotFoundFillAccountType"));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Loads segments 1 to 5 from store and rebuilds all their controls. Missing rows become
		/// Blank. Each segment's left control and detail control are swapped in, the dropdowns are
		/// filled under the blank-at-the-end rule, and every Blank after the first is disabled.
		/// Separator checkboxes and the remaining-characters text are refreshed at the end.
		/// </summary>
		private Result LoadAccountNumberGenerationSegment(IAccountNumberGenerationSetup p_objAccountNumberGenerationSetup, bool p_bIncrementalMethod)
		{
			Result l_rReturn = Result.Success;
			bool l_bSetBlank = NullDefault.BoolDefault;
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccountGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccountGenSegment != null)
				{
					// A positive AccountNumberGenerationSegKey means the component already holds a
					// stored segment. With p_bIncrementalMethod true, it is reloaded only if its
					// own setup's method matches the current one; otherwise it is cleared and set
					// Blank.
					if (l_objAccountGenSegment.AccountNumberGenerationSegKey > 0)
					{
						if (p_bIncrementalMethod)
						{
							if (l_objAccountGenSegment.AccountNumberGenerationSetup.IncrementMethod == p_objAccountNumberGenerationSetup.IncrementMethod)
							{
								l_rReturn += l_objAccountGenSegment.LoadAccountNumberGenerationSegment(i, p_objAccountNumberGenerationSetup.AccountNumberGenerationSetupKey);
							}
							else
							{
								l_rReturn += ClearSegment(i);
								if (l_rReturn.IsSuccess)
								{
									l_objAccountGenSegment.SegmentType = AcctNoGenSegmentType.Blank;
								}
							}
						}
						else
						{
							l_rReturn += l_objAccountGenSegment.LoadAccountNumberGenerationSegment(i, p_objAccountNumberGenerationSetup.AccountNumberGenerationSetupKey);
						}
					}
					else
					{
						l_rReturn += l_objAccountGenSegment.LoadAccountNumberGenerationSegment(i, p_objAccountNumberGenerationSetup.AccountNumberGenerationSetupKey);
					}
					// IsNoDataFound on the accumulated result means no stored segment exists for
					// this number and setup key. The component is cleared and treated as Blank.
					if (l_rReturn.IsNoDataFound)
					{
						l_rReturn += l_objAccountGenSegment.Clear();
						l_objAccountGenSegment.SegmentType = AcctNoGenSegmentType.Blank;
					}
					if (l_rReturn.IsSuccess)
					{
						// The left control path is built from the number: i = 3 gives PagePath +
						// "/AccountNumberGenerationSegmentType3.ascx", which equals
						// m_LEFTSEGMENTTYPEUserControl3.
						l_rReturn += SwapView(m_LEFTSEGMENTUserContainer + i, PagePath + "/AccountNumberGenerationSegmentType" + i + ".ascx");
					}
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += SwapSegments(l_objAccountGenSegment.SegmentType, m_SEGMENTUserContainer + i, i);
					}
					if (l_rReturn.IsSuccess)
					{
						if (p_objAccountNumberGenerationSetup.IncrementMethod != AcctNumberGenerationMethod.Undefined)
						{
							// Each dropdown is first filled with Blank. If the next segment turns
							// out to be in use, the next iteration refills this one without Blank,
							// at the i - 1 step below.
							l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDown + i, true);
						}
						if (l_rReturn.IsSuccess)
						{
							if (l_objAccountGenSegment.SegmentType != AcctNoGenSegmentType.Blank)
							{
								if (i > m_SEGMENT1)
								{
									l_rReturn += FillSegmentType(m_SEGMENTTYPEDropDown + (i - 1), false);
								}
							}
							else
							{
								// The first Blank segment stays editable so the user can extend
								// the number, and every later Blank has its group area disabled.
								// With segments 1 and 2 in use, segment 3 stays enabled while
								// segments 4 and 5 are disabled.
								if (l_bSetBlank == false)
								{
									l_bSetBlank = true;
								}
								else
								{
									l_rReturn += DisablePageControls(m_LEFTSEGMENTGroupArea + i);
								}
							}
						}
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjLoadBlankSegments"));
				}
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += SetSeparatorCheckBox(i);
				}
			}
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += SetCharactersRemaining();
			}
			return l_rReturn;
		}
		/// <summary>
		/// Builds the page on first load: sets the tab title, fills the account types (which
		/// selects Billing), seeds default setups, loads everything for Billing through
		/// OnChangeAccountType, and updates the remaining-characters text. Each step depends on the
		/// one before it succeeding.
		/// </summary>
		private Result RenderAccountNumberGeneration()
		{
			Result l_rReturn = Result.Success;
			l_rReturn += base.SetViewTabTitle(m_ACCOUNTNUMBERGENERATIONTitle);
			if (l_rReturn.IsSuccess)
			{
				l_rReturn += FillAccountType();
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += AddInitialData();
				}
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += OnChangeAccountType();
				}
				if (l_rReturn.IsSuccess)
				{
					l_rReturn += SetCharactersRemaining();
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Writes the segment layout onto the setup. Each non-Blank segment gets its position as
		/// SegmentNumber and is added to the setup's segment collection. For each Blank position,
		/// any stored segment with that number under the setup key is deleted.
		/// </summary>
		private Result SaveAccountNumberGenerationSegment(IAccountNumberGenerationSetup p_objAccountNumberGenerationSetup)
		{
			Result l_rReturn = Result.Success;
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccountNumberGenerationSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccountNumberGenerationSegment != null)
				{
					if (l_objAccountNumberGenerationSegment.SegmentType != AcctNoGenSegmentType.Blank)
					{
						l_objAccountNumberGenerationSegment.SegmentNumber = i;
						l_rReturn += p_objAccountNumberGenerationSetup.AccountNumberGenerationSegmentSetup.Add(l_objAccountNumberGenerationSegment);
					}
					else
					{
						l_rReturn += DeleteAccountNumberGeneration(p_objAccountNumberGenerationSetup.AccountNumberGenerationSetupKey, i);
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NuallAccGenSegObjSaveAccountNumberGenerationSegment"));
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Applies the posted state of segment N's separator checkbox. Unchecked clears the
		/// segment's separator, empties the edit box, disables it and updates the Save state.
		/// Checked only enables the edit box. A missing checkbox value yields a NOTFOUNDControl
		/// error.
		/// </summary>
		private Result SetSeparator(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			object l_oSeparatorValue = GetControlValueContaining(m_SEPARATORSEGMENTCheckBox + p_iSegmentNumber);
			if (l_oSeparatorValue != null)
			{
				// The posted value is cast directly to bool, so the control found by name must
				// return a boolean value.
				if (!(bool)l_oSeparatorValue)
				{
					IAccountNumberGenerationSegment l_objAccountGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;
					if (l_objAccountGenSegment != null)
					{
						l_objAccountGenSegment.Separator = NullDefault.StringDefault;
						l_rReturn += SetControlValueContaining(m_SEPARATORSEGMENTEditBox + p_iSegmentNumber, NullDefault.StringDefault);
						l_rReturn += SetControlAttribute(GetDecoratedName(m_SEPARATORSEGMENTEditBox + p_iSegmentNumber), "enabled", false);
						l_rReturn += OnValueChanged();
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccNumberGenSegObjSetSeparator"));
					}
				}
				else
				{
					l_rReturn += SetControlAttribute(GetDecoratedName(m_SEPARATORSEGMENTEditBox + p_iSegmentNumber), "enabled", true);
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_SepObjNotFoundSetSeparator"));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Synchronises segment N's separator checkbox and edit box with the component after the
		/// left control is reloaded. An unchecked box is ticked and the edit box enabled when the
		/// segment already has separator text. Otherwise the separator is reset and the edit box
		/// disabled. A missing checkbox is silently ignored.
		/// </summary>
		private Result SetSeparatorCheckBox(int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			object l_oSeparatorCheckBox = FindControl(m_SEPARATORSEGMENTCheckBox + p_iSegmentNumber);
			if (l_oSeparatorCheckBox != null)
			{
				CheckBox l_chkSeparator = (CheckBox)l_oSeparatorCheckBox;
				if (!l_chkSeparator.Checked)
				{
					IAccountNumberGenerationSegment l_objAccountGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + p_iSegmentNumber) as IAccountNumberGenerationSegment;
					if (l_objAccountGenSegment != null)
					{
						object l_oSeparatorEditBox = FindControl(m_SEPARATORSEGMENTEditBox + p_iSegmentNumber);
						if (l_oSeparatorEditBox != null)
						{
							EditBox l_ebSeparator = (EditBox)l_oSeparatorEditBox;
							// A segment loaded with separator text of length one or more shows its
							// checkbox ticked. A segment with empty text keeps the box unticked
							// and the edit box disabled.
							if (l_objAccountGenSegment.Separator.Length > 0)
							{
								l_chkSeparator.Checked = true;
								l_ebSeparator.Enabled = true;
							}
							else
							{
                                l_objAccountGenSegment.Separator = NullDefault.StringDefault;
								l_chkSeparator.Checked = false;
								l_ebSeparator.Enabled = false;
							}
						}
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjSetSeparator"));
					}
				}
				else
				{
					object l_oSeparatorEditBox = FindControl(m_SEPARATORSEGMENTEditBox + p_iSegmentNumber);
					if (l_oSeparatorEditBox != null)
					{
						EditBox l_ebSeparator = (EditBox)l_oSeparatorEditBox;
						l_ebSeparator.Enabled = true;
					}
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Loads the detail control for an OwnTen segment, chosen by the same
		/// first-Owner-or-Indicator scan as BindOwnerTenantSegment. Owner loads the with-owner
		/// control, Indicator the with-indicator control, and neither loads the counter and
		/// location control.
		/// </summary>
		private Result SwapOwnerTenantSegment(int p_iSegmentNumber, string p_sSegmentUserContainerName)
		{
			Result l_rReturn = Result.Success;
			bool l_bOwner = NullDefault.BoolDefault;
			bool l_bIndicator = NullDefault.BoolDefault;
			
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccGenSegment != null)
				{
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Owner)
					{
						l_bOwner = true;
						break;
					}
					else if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Indicator)
					{
						l_bIndicator = true;
						break;
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjDeleteAccountNumberGeneration"));
				}
			}
			if (l_rReturn.IsSuccess)
			{
				if (l_bOwner)
				{
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_OWNERTENANTINCREMENTORWITHOWNERUserControl);
				}
				else if (l_bIndicator)
				{
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_OWNERTENANTINCREMENTORWITHINDICATORUserControl);
				}
				else
				{
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_COUNTERLOCATIONOWNERINCUserControl);
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Loads the detail user control for a segment type into the given container, then binds
		/// the segment's fields to it. The bind must follow the swap because it finds controls by
		/// their generic IDs in the new control. Counter, Location and Owner share one control.
		/// OwnTen picks a variant through SwapOwnerTenantSegment.
		/// </summary>
		private Result SwapSegments(AcctNoGenSegmentType p_eSegmentType, string p_sSegmentUserContainerName, int p_iSegmentNumber)
		{
			Result l_rReturn = Result.Success;
			switch (p_eSegmentType)
			{
				case AcctNoGenSegmentType.Blank:
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_BLANKUserControl);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += BindSegmentValues(p_iSegmentNumber);
					}
					break;
				case AcctNoGenSegmentType.BusinessObject:
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_BUSINESSOBJECTUserControl);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += BindSegmentValues(p_iSegmentNumber);
					}
					break;
				case AcctNoGenSegmentType.Counter:
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_COUNTERLOCATIONOWNERINCUserControl);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += BindSegmentValues(p_iSegmentNumber);
					}
					break;
				case AcctNoGenSegmentType.Custom:
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_CUSTOMVALUEUserControl);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += BindSegmentValues(p_iSegmentNumber);
					}
					break;
				case AcctNoGenSegmentType.Indicator:
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_INDICATORUserControl);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += BindSegmentValues(p_iSegmentNumber);
					}
					break;
				case AcctNoGenSegmentType.Location:
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_COUNTERLOCATIONOWNERINCUserControl);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += BindSegmentValues(p_iSegmentNumber);
					}
					break;
				case AcctNoGenSegmentType.Owner:
					l_rReturn += SwapView(p_sSegmentUserContainerName, PagePath + m_COUNTERLOCATIONOWNERINCUserControl);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += BindSegmentValues(p_iSegmentNumber);
					}
					break;
				case AcctNoGenSegmentType.OwnTen:
					l_rReturn += SwapOwnerTenantSegment(p_iSegmentNumber, p_sSegmentUserContainerName);
					if (l_rReturn.IsSuccess)
					{
						l_rReturn += BindSegmentValues(p_iSegmentNumber);
					}
					break;
			}
			return l_rReturn;
		}
		/// <summary>
		/// Shows 27 minus the characters already used. For each non-Blank segment it adds
		/// NumberOfDigits plus one when the separator is non-empty. For example, segments of 10 and
		/// 6 digits with a separator on the first add 17 to the starting total before the
		/// subtraction.
		/// </summary>
		private Result SetCharactersRemaining()
		{
			Result l_rReturn = Result.Success;
			int l_iRemainingChars = NullDefault.IntDefault;
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccountGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccountGenSegment != null)
				{
					if (l_objAccountGenSegment.SegmentType != AcctNoGenSegmentType.Blank)
					{					
						l_iRemainingChars += l_objAccountGenSegment.NumberOfDigits;
						if (l_objAccountGenSegment.Separator.Length > NullDefault.IntDefault)
						{
							l_iRemainingChars++;
						}
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjSetCharactersRemaining"));
				}
			}
			if (l_rReturn.IsSuccess)
			{
				l_iRemainingChars = m_TOTALCHARACTERS - l_iRemainingChars;
				// When the edit box is not found as a control, the text is set by name through
				// SetControlValueContaining instead. No error is raised in that case.
				object l_oCharacters = FindControl(m_CHARACTERSEditBox);
				if (l_oCharacters != null)
				{
					EditBox l_ebCharacters = (EditBox)l_oCharacters;
					l_ebCharacters.Text = l_iRemainingChars + " Characters Remaining";
				}
				else
				{
					l_rReturn += SetControlValueContaining(m_CHARACTERSEditBox, l_iRemainingChars + " Characters Remaining");
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Reports invalid, with a message box, unless at least one segment has type Counter. The
		/// scan stops at the first Counter found.
		/// </summary>
		private Result ValidateCounterSegment(out bool p_bValid)
		{
			Result l_rReturn = Result.Success;
			p_bValid = true;
			bool l_bCounter = false;
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccGenSegment != null)
				{
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Counter)
					{
						l_bCounter = true;
						break;
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegValidateSegmentFields"));
				}
			}
			if (!l_bCounter)
			{
				p_bValid = false;
				l_rReturn += DisplayMessage(m_INVALIDCOUNTERSEGMENT, NullDefault.StringDefault);
			}
			return l_rReturn;
		}
		/// <summary>
		/// Reports invalid, with a message box, unless at least one segment has type Location. It
		/// is used when the increment method is not Counter.
		/// </summary>
		private Result ValidateLocationIncrementorSegment(out bool p_bValid)
		{
			Result l_rReturn = Result.Success;
			p_bValid = true;
			bool l_bLocation = false;
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccGenSegment != null)
				{
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Location)
					{
						l_bLocation = true;
						break;
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegValidateSegmentFields"));
				}
			}
			if (!l_bLocation)
			{
				p_bValid = false;
				l_rReturn += DisplayMessage(m_INVALIDLOCATIONINCREMENTORSEGMENT, NullDefault.StringDefault);
			}
			return l_rReturn;
		}
		/// <summary>
		/// Applies the method-specific segment rule. A Counter method needs a Counter segment. Any
		/// other method needs a Location segment and then an OwnTen segment, the second check
		/// running only if the first passed.
		/// </summary>
		private Result ValidateMethodIncrementSegments(out bool p_bValid)
		{
			Result l_rReturn = Result.Success;
			p_bValid = true;
			IAccountNumberGenerationSetup l_objAccGenSetup = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSETUP) as IAccountNumberGenerationSetup;
			if (l_objAccGenSetup != null)
			{
				if (l_objAccGenSetup.IncrementMethod == AcctNumberGenerationMethod.Counter)
				{
					l_rReturn += ValidateCounterSegment(out p_bValid);
				}
				else
				{
					l_rReturn += ValidateLocationIncrementorSegment(out p_bValid);
					if (p_bValid)
					{
						l_rReturn += ValidateOwnerTenantSegment(out p_bValid);
					}
				}
			}
			else
			{
				l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSetObjValidateMethodIncrementSegments"));
			}
			return l_rReturn;
		}
		/// <summary>
		/// Rejects layouts longer than 27 characters, counting non-Blank digits plus one per
		/// non-empty separator. For example, 10 + 1 + 10 + 1 + 6 = 28 fails, while dropping one
		/// separator gives 27, which passes.
		/// </summary>
		private Result ValidateNumberofCharacter(out bool p_bValid)
		{
			Result l_rReturn = Result.Success;
			p_bValid = true;
			int l_iTotalChars = NullDefault.IntDefault;
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccountGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccountGenSegment != null)
				{
					if (l_objAccountGenSegment.SegmentType != AcctNoGenSegmentType.Blank)
					{
						l_iTotalChars += l_objAccountGenSegment.NumberOfDigits;
						if (l_objAccountGenSegment.Separator.Length > 0)
						{
							l_iTotalChars++;
						}
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjDeleteAccountNumberGeneration"));
				}
			}
			if (l_rReturn.IsSuccess)
			{
				if (l_iTotalChars > m_TOTALCHARACTERS)
				{
					p_bValid = false;
					l_rReturn += DisplayMessage(m_INVALIDNOOFCHARACTERS, NullDefault.StringDefault);
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Reports invalid, with a message box, unless some segment has type OwnTen. The check runs
		/// only if the scan recorded no error.
		/// </summary>
		private Result ValidateOwnerTenantSegment(out bool p_bValid)
		{
			Result l_rReturn = Result.Success;
			p_bValid = true;
			bool l_bOwnTen = false;
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccGenSegment != null)
				{
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.OwnTen)
					{
						l_bOwnTen = true;
						break;
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjValidateOwnerTenantSegment"));
				}
			}
			if (l_rReturn.IsSuccess)
			{
				if (!l_bOwnTen)
				{
					p_bValid = false;
					l_rReturn += DisplayMessage(m_INVALIDOWNERTENANT, NullDefault.StringDefault);
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Checks per-segment field rules and stops at the first failing segment, attaching the
		/// message to that segment's suffixed control. Custom and Indicator need exact lengths; the
		/// start-at types need StartAt to fit in NumberOfDigits. Each type test after Custom is
		/// reached only while the accumulated result is successful.
		/// </summary>
		private Result ValidateSegmentFields(out bool p_bValid)
		{
			Result l_rReturn = Result.Success;
			p_bValid = true;
			for (int i = m_SEGMENT1; i <= m_SEGMENT5; i++)
			{
				IAccountNumberGenerationSegment l_objAccGenSegment = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSEGMENT + i) as IAccountNumberGenerationSegment;
				if (l_objAccGenSegment != null)
				{
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Custom)
					{
						// Custom values must be exactly NumberOfDigits long. With 3 digits, the
						// value "AB" fails and "ABC" passes.
						if (l_objAccGenSegment.NumberOfDigits != l_objAccGenSegment.CustomValue.Length)
						{
							p_bValid = false;
							l_rReturn += DisplayMessage(m_INVALIDCUSTOMEVALUE, GetDecoratedName(m_CUSTOMVALUEVALUEEditBox + i));
							break;
						}
					}
					else if (l_rReturn.IsSuccess)
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Indicator)
					{
						// Both indicators must be exactly NumberOfDigits long. The owner indicator
						// is checked first, and the tenant check runs only when the owner one
						// passes.
						if (l_objAccGenSegment.NumberOfDigits != l_objAccGenSegment.OwnerIndicator.Length)
						{
							p_bValid = false;
							l_rReturn += DisplayMessage(m_INVALIDOWNERINDICATOR, GetDecoratedName(m_OWNERINDICATOREditBox + i));
							break;
						}
						else if (l_rReturn.IsSuccess)
						if (l_objAccGenSegment.NumberOfDigits != l_objAccGenSegment.TenantIndicator.Length)
						{
							p_bValid = false;
							l_rReturn += DisplayMessage(m_INVALIDTENANTINDICATOR, GetDecoratedName(m_TENANTINDICATOREditBox + i));
							break;
						}					
					}
					else if (l_rReturn.IsSuccess)
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Counter)
					{
						// StartAt must fit in the digits: with NumberOfDigits 3, StartAt 999
						// passes and StartAt 1000 fails, because "1000" has 4 characters.
						if (l_objAccGenSegment.NumberOfDigits < l_objAccGenSegment.StartAt.ToString().Length)
						{
							p_bValid = false;
							l_rReturn += DisplayMessage(m_INVALIDSTARTATLENGTH, GetDecoratedName(m_COUNTERLOCATIONOWNERINCSTARTATEditBox + i));
							break;
						}					
					}
					else if (l_rReturn.IsSuccess)
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Location)
					{
						if (l_objAccGenSegment.NumberOfDigits < l_objAccGenSegment.StartAt.ToString().Length)
						{
							p_bValid = false;
							l_rReturn += DisplayMessage(m_INVALIDSTARTATLENGTH, GetDecoratedName(m_COUNTERLOCATIONOWNERINCSTARTATEditBox + i));
							break;
						}					
					}
					else if (l_rReturn.IsSuccess)
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.Owner)
					{
						if (l_objAccGenSegment.NumberOfDigits < l_objAccGenSegment.StartAt.ToString().Length)
						{
							p_bValid = false;
							l_rReturn += DisplayMessage(m_INVALIDSTARTATLENGTH, GetDecoratedName(m_COUNTERLOCATIONOWNERINCSTARTATEditBox + i));
							break;
						}					
					}
					else if (l_rReturn.IsSuccess)
					if (l_objAccGenSegment.SegmentType == AcctNoGenSegmentType.OwnTen)
					{
						if (l_objAccGenSegment.NumberOfDigits < l_objAccGenSegment.StartAt.ToString().Length)
						{
							p_bValid = false;
							// The OwnTen message goes to the first suffixed start-at edit box name
							// that GetDecoratedName returns non-null for: with-owner, then
							// with-indicator, then the shared counter control.
							if (GetDecoratedName(m_OWNERTENANTWITHOWNERSTARTATEditBox + i) != null)
							{
								l_rReturn += DisplayMessage(m_INVALIDSTARTATLENGTH, GetDecoratedName(m_OWNERTENANTWITHOWNERSTARTATEditBox + i));
							}
							else if (GetDecoratedName(m_OWNERWITHINDICATORSTARTATEditBox + i) != null)
							{
								l_rReturn += DisplayMessage(m_INVALIDSTARTATLENGTH, GetDecoratedName(m_OWNERWITHINDICATORSTARTATEditBox + i));
							}
							else
							{
								l_rReturn += DisplayMessage(m_INVALIDSTARTATLENGTH, GetDecoratedName(m_COUNTERLOCATIONOWNERINCSTARTATEditBox + i));
							}
							break;
						}
					}
				}
				else
				{
					l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("AccountNumberGenerationSetupApplet_NullAccGenSegObjValidateSegmentFields1"));
				}
			}
			return l_rReturn;
		}
		/// <summary>
		/// Runs after the user confirms. Three validations run in order: total length, segment
		/// fields, then method-specific segments. Each runs only if the previous one passed, and
		/// only the first failure is shown. If all pass, segments are saved onto the setup and the
		/// setup is updated, then a saved message is shown and the applet marked clean.
		/// </summary>
		private Result UpdateAccountNumberGeneration()
		{
			Result l_rReturn = Result.Success;
			bool l_bValid = NullDefault.BoolDefault;
			l_rReturn += ValidateNumberofCharacter(out l_bValid);
			if (l_rReturn.IsSuccess)
			{
				if (l_bValid)
				{
					l_rReturn += ValidateSegmentFields(out l_bValid);
				}
			}
			if (l_rReturn.IsSuccess)
			{
				if (l_bValid)
				{
					l_rReturn += ValidateMethodIncrementSegments(out l_bValid);
				}
			}
			if (l_rReturn.IsSuccess)
			{
				if (l_bValid)
				{
					IAccountNumberGenerationSetup l_objAccGenSetup = CompList.GetByID(m_ACCOUNTNUMBERGENERATIONSETUP) as IAccountNumberGenerationSetup;
					if (l_objAccGenSetup != null)
					{
						l_rReturn += SaveAccountNumberGenerationSegment(l_objAccGenSetup);
						if (l_rReturn.IsSuccess)
						{
							// Update runs only for a setup with a positive key, with collection
							// processing on so the segments added to its collection are included.
							if (l_objAccGenSetup.AccountNumberGenerationSetupKey > 0)
							{
								l_objAccGenSetup.ProcessCollectionsRecursively = true;
								l_rReturn += l_objAccGenSetup.Update();
							}
							if (l_rReturn.IsSuccess)
							{
								l_rReturn += DisplayMessage(m_RECORDSAVED, NullDefault.StringDefault);
								// IsClean is set back only after a successful save. OnValueChanged
								// sets it to false on the next edit.
								IsClean = true;
							}
						}
					}
					else
					{
						l_rReturn += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("NullAccGenSetObjSaveAccountNumberGeneration", this));
					}
				}
			}
			return l_rReturn;
		}
		#endregion
	}
}
