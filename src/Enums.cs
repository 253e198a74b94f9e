/*
 * Declares the named value sets that the application passes between forms, lookups, reports and
 * usage logging; each is a plain enum without the Flags attribute. Most use byte as the underlying
 * type, which limits their values to 0 through 255, while MagicPlanID and UsageLogEvent use int.
 * Numbering differs by enum: some start at 0, most at 1, and a few skip or repeat values. Code
 * that stores, casts or compares the numbers must therefore use each enum's own table. LicenseType
 * is read by Client, where it chooses between the server and application folder settings.
 */
using System;

namespace Bralerio.Shared.VMGold.VMPLife
{
    /// <summary>
    /// Form Mode Enum
    /// </summary>
    public enum FormMode : byte
    {
        /// <summary>
        /// FormMode starts at 1, so default(FormMode), which is 0, matches no named mode.
        /// </summary>
        Add = 1,
        Modify = 2,
        Delete = 3,
        Save = 4,
        View = 5,
        Search = 6,
    }

    /// <summary>
    /// Application Enum
    /// </summary>
    public enum ApplicationEnum : byte
    {
        /// <summary>
        /// ApplicationEnum also starts at 1, so its default value 0 names no application.
        /// </summary>
        VMPRO = 1,
        VDOM = 2,
    }

    /// <summary>
    /// License Type Enum
    /// </summary>
    public enum LicenseType : byte
    {
        /// <summary>
        /// Client always uses the ServerFolder setting for Admin, and uses it for NodeSer only when
        /// the decrypted ApplicationMode is "Node". Any other value, including the unnamed default
        /// 0, gets the ApplicationFolder setting.
        /// </summary>
        Admin = 1,
        NodeSer = 2,
    }

    /// <summary>
    /// Drill Down Type Enum
    /// </summary>
    public enum DrillDownType : byte
    {
        /// <summary>
        /// Numbered from 0, so default(DrillDownType) is DistributorBranches. Several names also
        /// appear in StageType with different numbers: AMCs is 2 here but 4 there. Converting
        /// between the two enums must therefore go by name, not by numeric cast.
        /// </summary>
        DistributorBranches = 0,
        SalesChannels = 1,
        AMCs = 2,
        FundCategories = 3,
        Funds = 4,
        Groups = 5,
        Organization = 6,
        FundClass = 7,
    }

    /// <summary>
    /// Stage Type Enum
    /// </summary>
    public enum StageType : byte
    {
        /// <summary>
        /// StageType inserts SubBrokers, SalesExecutives, Members, Portfolios and Transactions
        /// among the names it shares with DrillDownType. This shifts the shared ones: Funds is 6
        /// here against 4 in DrillDownType, and FundClass is 12 against 7.
        /// </summary>
        DistributorBranches = 0,
        SalesChannels = 1,
        SubBrokers = 2,
        SalesExecutives = 3,
        AMCs = 4,
        FundCategories = 5,
        Funds = 6,
        Groups = 7,
        Members = 8,
        Portfolios = 9,
        Transactions = 10,
        Organization = 11,
        FundClass = 12,
    }

    /// <summary>
    /// VMPDataEntry Masters Enum
    /// </summary>
    public enum VMPDEMasters : byte
    {
        /// <summary>
        /// Sample takes 0, so an uninitialised VMPDEMasters value reads as Sample rather than as an
        /// unnamed value.
        /// </summary>
        Sample = 0,
        AreaMaster = 1,
        ZoneMaster = 2,
        DivisionMaster = 3,
        BranchMaster = 4,
        AgencyMaster = 5,
        DoctorMaster = 6,
        CompanyPAMaster = 7,
        CaptionMaster = 8,
        CustomerRatings = 9,
        CustomerCategories = 10,
        StandardRemarks = 11,
        GreetingMessages = 12,
        BirthdayLettersMaster = 13,
    }

    /// <summary>
    /// VMPDataEntry Organiser Enum
    /// </summary>
    public enum VMPDEOrganiser : byte
    {
        PersonalAddBookEntry = 1,
        PersonalAddBookReport = 2,
        TaskManagementEntry = 3,
        TaskManagementReport = 4,
        AppointmentDairy = 5
    }

    /// <summary>
    /// VMPDataEntry Customer Management Enum
    /// </summary>
    public enum VMPDECustMgmt : byte
    {
        /// <summary>
        /// VMPDECustMgmt has a single member; any other byte value cast to it has no name.
        /// </summary>
        CRMGroupDesc = 1
    }

    /// <summary>
    /// Greeting Enum
    /// </summary>
    public enum VMPVAGreeting : byte
    {
        BirthdayGreetings = 1,
        WeddingAnniversaryGreetings = 2,
        SeasonalGreetings = 3
    }

    /// <summary>
    /// VMPDataEntry MIS Enum
    /// </summary>
    public enum VMPDEMIS : byte
    {
        TargetSettings = 1,
        BusinessMonitor = 2,
        ProspectiveClient = 3,
        BusinessAnalysis = 4,
        BusinessHistory = 5,
        AgencywisePremiumAnalysis = 6,
        CommissionAnalysis = 7,
        CommissionForecast = 8,
        AnnualCommissionForecast = 9,
        ClubMembershipEligibility = 10
    }

    /// <summary>
    /// VMPView DataBase Services Enum
    /// </summary>
    public enum VMPDBServices : byte
    {
        /// <summary>
        /// Unlike VMPDBLookUpType below, this set starts at 0, so default(VMPDBServices) is
        /// Birthday.
        /// </summary>
        Birthday = 0,
        PremiumDue = 1,
        PremiumOuts = 2,
        MaturityDue = 3,
        SBDue = 4,
        InsuranceGap = 5
    }

    /// <summary>
    /// VMPView DataBase Services Enum
    /// </summary>
    public enum VMPDBLookUpType : byte
    {
        /// <summary>
        /// The two lookup kinds are numbered from 1, leaving 0 unnamed.
        /// </summary>
        DBServices = 1,
        DBPremiumOutstandingOptions = 2
    }

    /// <summary>
    /// Enum for all alteration type
    /// </summary>
    public enum VMPPolicyAlterationType : byte
    {
        ModeOfPayment = 1,
        InclusionExclusionOfDAB = 2,
        ConversionOfPlan27 = 3,
        CommencementDate = 4
    }

    /// <summary>
    /// Enum for all Proposal And Policy forms
    /// </summary>
    public enum VMPProposalPolicy : byte
    {
        NBBOC = 1,
        Proposals = 2,
        Policies = 3,
        PolicyQuery = 4,
        PolicyAlterations = 5,
        ULIPTransactions = 6,
        AutoPostingULIPTransactions = 7,
        ECSBatchUpdate = 8
    }

    /// <summary>
    /// Enum for premium relatedReports forms
    /// </summary>
    public enum VMPPremiumRelatedReport : byte
    {
        PremDepositRegister = 1,
        AdvaPremDepoRegister = 2,
        RevivalDepositRegistre = 3,
        PremiumCertificate = 4,
        LastPremiumReport = 5,
        PremiumDues = 6,
        LapsedPoliciesStatement = 7
    }

    /// <summary>
    /// Enum for all Lookup requirement
    /// </summary>
    public enum VMPLookUpType : byte
    {
        /// <summary>
        /// The largest byte-based enum here. Its highest value, 122, is below the byte limit of
        /// 255, and a member valued 256 or more would not compile without changing the underlying
        /// type.
        /// </summary>
        Quolification = 1,
        ZonesOfLIC = 2,
        DivisionsOfLIC = 3,
        BranchesOfLIC = 4,
        SateliteBO = 5,
        CompanyPACode = 6,
        PlanMode = 7,
        Agency = 8,
        PolicyStatus = 9,
        MedicalType = 10,
        NomineeType = 11,
        CreditDebit = 12,
        Plan = 13,
        FundType = 14,
        AnnuityMode = 15,
        AnnuityOption = 16,
        PlanTerm = 17,
        PlanPremTerm = 18,
        PolicyAlterationType = 19,
        PolicyListForPopUp = 20,
        PolicyDetail = 21,
        CommissionRecoveryCause = 22,
        Area = 23,
        BillCodesForPopUp = 24,
        GroupCategories = 25,
        Designations = 26,
        Relations = 27,
        Religions = 28,
        States = 29,
        PaymentMode = 30,
        RecoveryCauses = 31,
        Deductions = 32,
        AlterType = 33,
        MiscType = 34,
        PlanNumb = 35,
        PolicyULIPStatus = 36,
        Festival = 37,
        Language = 38,
        Description = 39,
        PolicyListForLoan = 40,
        AdvaPremPolicyListforPopup = 41,
        AdvancePremiums = 42,
        Groups = 43,
        Members = 44,
        PolicyListForSelection = 45,
        CRMGroup = 46,
        PolicyListForLoanInt = 47,
        Rating = 48,
        Category = 49,
        Bank = 50,
        BankBranch = 51,
        MembBankAccountListForPopUp = 52,
        BusinessTargetParams = 53,
        MembersAll = 54,
        PolicyNumber = 55,
        Club = 56,
        PolicyNumberListForAnnuity = 57,
        GroupListForAnnuity = 58,
        MemberListForAnnuity = 59,
        CRMGroupForSB = 60,
        ExPlanForSB = 61,
        Sub_Area = 62,
        PolicyListCommon = 63,
        InstallmentMode = 64,
        YearsOfInstallment = 65,
        Clients = 66,
        QuotationListforPopup = 67,
        PaymentModeCombo = 68,
        PlanCombo = 69,
        PolicyHolder = 70,
        NonPolicyHolder = 71,
        GroupName = 72,
        ReferedBy = 73,
        Pincode = 74,
        FundPlan = 75,
        PolicyNoForAltQuotation = 76,
        PolicyForAdvancePremCalc = 77,
        PlanComboForLoanInt = 78,
        PolicyForLoanOrSurrender = 79,
        PlanWithName = 80,
        ComsnOutBillDate = 81,
        BranchNoFromPol = 82,
        PoliStatus = 83,
        Subject = 84,
        BranchForAgentToLIC = 85,
        ZoneForAgentToDiv = 86,
        DivisionForAgentToDiv = 87,
        NewPlanForPolicyAltQuot = 88,
        MultiLanguage = 89,
        MagicAlerts = 90,
        ClientNameForPolicyQuery = 91,
        GroupForPersonalAddressBook = 92,
        PolicyNoForTaskMgmt = 93,
        PolicyHolderForTaskMgmt = 94,
        PersonForTaskMgmt = 95,
        PolicyForTaskMgmt = 96,
        DepartmentForTaskMgmt = 97,
        AppointmentList = 98,
        Greeting = 99,
        Caption = 100,
        MemberListAsBirthday = 101,
        CRMGroupForGreeting = 102,
        PACodesOfPolicies = 103,
        MemberListAsMarriageDate = 104,
        MemberListSeasonal = 105,
        GroupListSeasonal = 106,
        FolderNameForCustDoc = 107,
        UserDefineReport = 108,
        Country = 109,
        Theme = 110,
        PolicyForRevival = 111,
        PolicyForMiscReceipt = 112,
        PolicyListForLoanLedger = 113,
        GroupsForLoanLedger = 114,
        MembersForLoanLedger = 115,
        PolicyListForULIPTrans = 116,
        TargetType = 117,
        Gender = 118,
        ExtraClass = 119,
        MemberAddressTelephone = 120,
        DesignationsForReport = 121,
        LICMFQuotation = 122
    }

    /// <summary>
    /// VMPDataEntry Rider Enum
    /// </summary>
    public enum VMPRider : byte
    {
        PremiumWaiverBenefit = 1,
        TermRiderBenefit = 2,
        DoubleAccidentBenefit = 3,
        IncomeBenefit = 4,
        FemaleCriticalIllness = 5,
        CongenitalDisabilitiesBenefit = 6,
        CriticalIllnessRider = 7,
        PremiumWaiverBenefitUnderCriticalIllness = 8
    }

    /// <summary>
    /// Enum for the Magic Plan IDs
    /// </summary>
    public enum MagicPlanID : int
    {
        /// <summary>
        /// Values come in blocks of hundreds (101 to 104, 301 to 304, 501 to 502, 601) rather than
        /// counting up from 1, so they cannot be walked by incrementing.
        /// </summary>
        RetireAndEnjoyIMFSS = 101,
        RetireAndEnjoyIIMFSS = 102,
        NewJeevanAnandMFSP = 103,
        NewEndowmentMFSP = 104,
        RetireAndEnjoyIMFLP = 301,
        RetireAndEnjoyIIMFLP = 302,
        NewJeevanAnandMFLP = 303,
        NewEndowmentMFLP = 304,
        JeevanTarangMF = 501,
        /// <summary>
        /// UltraTarang shares 501 with JeevanTarangMF. The two therefore compare equal, a switch
        /// cannot hold case labels for both, and ToString or Enum.GetName on 501 may return either
        /// name.
        /// </summary>
        UltraTarang = 501,
        UltraAmritMF = 502,
        APPSQuot = 601
    }

    public enum VMPCalcAge : byte
    {
        /// <summary>
        /// ANB is 0, so an unset VMPCalcAge defaults to it.
        /// </summary>
        ANB = 0,
        ALB = 1
    }

    public enum VMPCommission : byte
    {
        /// <summary>
        /// VMPCommission runs from 1 to 7 with no gaps, and 0 is unnamed.
        /// </summary>
        CommissionEntry = 1,
        CommissionBatchEntry = 2,
        BonusCommissionEntry = 3,
        CommissionRecoveries = 4,
        DeductionOnCommission = 5,
        MiscellaneousReceipts = 6,
        CommissionSummaryEntry = 7
    }

    /// <summary>
    /// Enum for Bonus scenario
    /// </summary>
    public enum BonusScenario : byte
    {
        /// <summary>
        /// Values are 1, 2, 4 and 8 rather than 1 to 4, so a loop or array index over the numbers
        /// must not assume consecutive values. Without the Flags attribute, a combined value such
        /// as 3 has no name.
        /// </summary>
        PastPerformance = 1,
        Forecast =2,
        LIC4Persent = 4,
        LIC8Persent = 8
    }


    /// <summary>
    /// Test Enum
    /// </summary>
    public enum TestEnum : byte
    {
        Test1 = 1,
        Test2 = 2
    }

    /// <summary>
    /// Enum for UsageLog Event
    /// </summary>
    public enum UsageLogEvent : int
    {
        /// <summary>
        /// UsageLogEvent is int-based and runs from 1 to 9. A zero value maps to no named event.
        /// </summary>
        SaveRecord = 1,
        EditRecord = 2,
        DeleteRecord = 3,
        ViewRecord = 4,
        GenerateReport = 5,
        SaveAndGenerateReport = 6,
        EditAndGenerateReport = 7,
        FeatureAccessed = 8,
        Others = 9
    }


    #region "VMPRE"
    //Commission Reports
    /// <summary>
    /// Enum for VMPRE Commission Reports
    /// </summary>
    public enum VMPRECommissionReports : byte
    {
        /// <summary>
        /// CommissionLedger here has the same name and number, 6, as in
        /// VMPRECustomerRepresentationReports. The two are still separate types and need a cast to
        /// convert between them.
        /// </summary>
        CommissionsOutstanding = 1,
        GapCommissions = 2,
        ShortOrExcessCommissions = 3,
        CommissionSummary = 4,
        CommissionBill = 5,
        CommissionLedger = 6,
        DeductionsSummary = 7
    }

    /// <summary>
    /// Enum for VMPRE Correspondence
    /// </summary>
    public enum VMPRECorrespondence : byte
    {
        DefineSubject = 1,
        AgentToLIC = 2,
        AgentToClient = 3,
        ClientToLIC = 4,
        AgentToZonalOffice = 5,
        AgentToDivisionalOffice = 6
    }

    /// <summary>
    /// Enum for VMPRE Customer Representation Reports
    /// </summary>
    public enum VMPRECustomerRepresentationReports : byte
    {
        ComprehensiveInsuranceChart = 1,
        PremiumCalendar = 2,
        CashFlowChart = 3,
        PolicyStatusReport = 4,
        InsuranceInvestmentPortfolio = 5,
        CommissionLedger = 6,
        CompositePremiumCalendar = 7
    }

    /// <summary>
    /// Enum for VMPRE Loan
    /// </summary>
    public enum VMPRELoan : byte
    {
        LoanInterestDue = 1,
        LoanInterestOuts = 2,
        LoanInterestDeposit = 3,
        LoanLedger = 4
    }

    /// <summary>
    /// Enum for VMPRE Miscellaneous
    /// </summary>
    public enum VMPREMiscellaneous : byte
    {
        CustomerDataSheet = 1,
        DepositRegister = 2,
        MailingLables = 3,
        ClientIndexes = 4,
        DoctorsList = 5,
        PACodesList = 6,
        ListOfAreas = 7
    }

    /// <summary>
    /// Enum for VMPRE Office
    /// </summary>
    public enum VMPREOffice : byte
    {
        ProposalRegister = 1,
        PolicyRegister = 2,
        CurrentStatusRegister = 3,
        /// <summary>
        /// Values jump from 3 to 5. Casting 4 to VMPREOffice gives a value that matches no member,
        /// and Enum.IsDefined returns false for it.
        /// </summary>
        InadequateDAB = 5,
        PolicyNeftDetails = 6,
        ProposedPolicyDetails = 7,
        AnnexureExisting = 8,
        AnnexureProposed = 9
    }

    /// <summary>
    /// Enum for VMPRE Other PolicyEvent
    /// </summary>
    public enum VMPREOtherPolicyEvent : byte
    {
        AgeAttainments = 1,
        AnnuityStatements = 2,
        SurvivalBenifits = 3,
        PolicyMaturities = 4
    }

    /// <summary>
    /// Enum for VMPRE Quotations & Queries
    /// </summary>
    public enum VMPREQuotationsQueries : byte
    {
        /// <summary>
        /// VMPREQuotationsQueries runs from 1 to 6 with no 0 member.
        /// </summary>
        PolicyAlterationQuotation = 1,
        PolicyRevivalCalculator = 2,
        LoanOrSurrenderValue = 3,
        LoanInterestCalculator = 4,
        AdvancePremiumCalculator = 5,
        MedicalReqClients = 6
    }
    #endregion
}
