/*
 * Defines fixed codes for settings, list categories and report subtitles, plus ConfigSettings,
 * which keeps one XML configuration document in memory for the whole process. The static
 * constructor loads the document once. GetValue and SetValue then read and change appSettings/add
 * entries in memory through FindSettingNode. Nothing reaches disk until SaveSettings writes the
 * whole document back to the same path.
 */
using System;

namespace Bralerio.Shared.VMGold.VMPLife
{
	// This class hold all the Default Application Settings.
	public class DefaultAppSetting
	{
		/// <summary>
		/// Codes are strings whose leading digits follow the category comments below, e.g. 11xx
		/// under backup and 61xx under correspondence.
		/// </summary>
		public const string	AUTOCLEAR_IN_ADDMODE	=	"1001";
		public const string	STARTUP_FEATURE	=	"1003";
		public const string CHECK_SOFTWARE_UPDATE = "1004";
		public const string UPDATE_ULIP_NAVS = "1006";
		public const string SHOW_ULIP_NAV_TICKER = "1007";
		public const string OPENFORM_IN_VIEWMODE = "1008";

		// BACKUP CATEGORY
		public const string	AUTOBACKUP_DAYS	=	"1101";
		public const string	AUTOBACKUP_PATH	=	"1102";
		public const string AUTOBACKUP_PATH_PAPERLESSDOC	= "1104";
		public const string INCLUDE_PAPERLESSDOC_INAUTOBACKUP = "1108";

		// PRINTER SETTINGS CATEGORY
		public const string	PRINTER_PORT_DOTMATRIX	=	"1401";

		// INCOME TAX CATEGORY
		public const string	DEFAULT_TAXSLAB_IND	=	"2001";
		public const string	DEFAULT_TAXSLAB_CORP	=	"2002";
		public const string	SEC80CCE_INV_LIMIT	=	"2003";
		public const string	SEC80CCE_TAXSAVE_PERS	=	"2004";
		

		// AGENCY OPTIONS CATEGORY
		public const string	AGENCY	=	"2007";
		public const string	SUBAREA	=	"2008";
		public const string	CITY	=	"2009";
		public const string	PIN	=	"2010";
		public const string	NATIONALITY	=	"2011";
		public const string	COUNTRY	=	"2012";
		public const string SEC80D_INV_LIMIT	=	"2013";
		public const string	SEC80D_TAXSAVE_PERS	=	"2014";
		public const string	STATE	=	"2016";
		
		// CORRESPONDENCE CATEGORY
		public const string SUB_HEADING	=	"6101";
		public const string ADDRESS_LINE_1	=	"6102";
		public const string ADDRESS_LINE_2	=	"6103";
		public const string ADDRESS_LINE_3	=	"6104";
		public const string ADDRESS_LINE_4	=	"6105";
		
		public const string PRINT_REPORT_CAPTION	=	"6106";
		public const string CAPTION_MESSAGE	=	"6107";
		public const string CORRESPONDENCE_SIGNED_BY =	"6108";
		public const string CORRESPONDENCE_SIGNATORY =	"6109";
		public const string SIGNATORY_DESIGNATION	=	"6110";
		public const string DEFAULT_REPORT_ZOOM	=	"6112";
		public const string IS_ECRMAGIC_CUSTOMER	=	"6200";

		public const string DEFAULT_REPORT_THEME	=	"6211";
		public const string SHOW_YIELD = "6212";
		public const string SHOW_MAGICGYAN_NEWSBAR	=	"7001";
		public const string LOGIN_NAME	=	"7002";
		public const string PASSWORD	=	"7003";
	}
	public class SDCombDetConstants
	{
        /// <summary>
        /// These category ids are ints, unlike the string codes in DefaultAppSetting, and are not
        /// consecutive.
        /// </summary>
        public const int GroupCategories = 1;
        public const int Designations = 2;
        public const int Relations = 3;
        public const int Religions = 4;
        public const int States = 5;
		public const int PaymentMode = 10;
		public const int RecoveryCauses = 40;
		public const int Deductions = 41;
		public const int AlterType = 46;
		public const int MiscType = 97;
		public const int Gender = 96;
		public const int TargetType = 98;
		public const int ExtraClass = 99;
		public const int DesignationsForReport = 100;
	}

	public class TitleCaption
	{
		public const string	CN_REPO_SUBTITLE_DUEDATE	=	"Due Date Wise";
		public const string	CN_REPO_SUBTITLE_FAMILYCODE	=	"Groupwise";
		public const string CN_REPO_SUBTITLE_POLICYHOLDER = "Policy Holderwise";
		public const string CN_REPO_SUBTITLE_POLICYNO = "PolicyNo. Wise";
		public const string CN_REPO_SUBTITLE_AREA = "Areawise";
		public const string CN_REPO_SUBTITLE_SUB_AREA = "Sub-Areawise";
		public const string CN_REPO_SUBTITLE_AREANAME = "Area Name Wise";
		public const string CN_REPO_SUBTITLE_PINCODE = "Pin Code Wise";
		public const string CN_REPO_SUBTITLE_BRANCH = "Branchwise";
		public const string CN_REPO_SUBTITLE_FAMILYHEAD = "Group Member Wise";
		public const string CN_REPO_SUBTITLE_NONPOLICYHOLDER = "Non-Policy Holder Wise";
		public const string CN_REPO_SUBTITLE_CATEGORY = "Category Wise";
		public const string CN_REPO_SUBTITLE_RATING = "Rating Wise";
		public const string CN_REPO_SUBTITLE_PLAN_NO = "PlanNo. Wise";
		public const string CN_REPO_SUBTITLE_MODE_OF_PAYMENT = "Payment Modewise";
		public const string CN_REPO_SUBTITLE_PA_CODE = "P.A.Codewise";
		public const string CN_REPO_SUBTITLE_COMPLETION_DATE = "Completion Datewise";
		public const string CN_REPO_SUBTITLE_INSURER = "Insurer Wise";
		public const string CN_REPO_SUBTITLE_COMMISSIONCODE = "Commission Codewise";
		/// <summary>
		/// Carries the same text as CN_REPO_SUBTITLE_SUB_AREA, so a printed subtitle can't show
		/// which of the two was chosen.
		/// </summary>
		public const string CN_REPO_SUBTITLE_SUBAREA = "Sub-Areawise";
		public const string CN_REPO_SUBTITLE_REFEREDBY = "Referred By";
	}


	// This class is used to pass the application specific constants between the MagicAPPS
	// and the associated applications like Gold and freePLAN.
    public static class ConfigSettings
	{
		/// <summary>
		/// One document is shared by every caller in the process; all reads and writes act on it.
		/// </summary>
		private static System.Xml.XmlDocument xmlDoc = null;
		private static string configFilePath = "";

		/// <summary>
		/// Runs once, before the first use of any member. An exception from LoadXMLFile surfaces as
		/// TypeInitializationException and leaves ConfigSettings unusable for the rest of the
		/// process.
		/// </summary>
		static ConfigSettings()
		{
			LoadXMLFile();
		}

		private static void LoadXMLFile()
		{
			try
			{
				xmlDoc = new System.Xml.XmlDocument();
				// Stops the loader from fetching external resources, such as DTDs, that the file
				// references.
				xmlDoc.XmlResolver = null;
				// The path is fixed at load time. SaveSettings writes to this same path, creating
				// the file if loading fell back to the in-memory default.
				configFilePath = CommonLibrary.GetMagicAPPSFolderPath() + @"\VMPLICMF.exe.config";
				if(System.IO.File.Exists(configFilePath)==true)
				{
					xmlDoc.Load(ConfigSettings.configFilePath);
				}
				else
				{
					// A missing file starts as an empty configuration, so settings read empty and new keys can be added.
					xmlDoc.LoadXml("<configuration><appSettings/></configuration>");
				}
			}
			catch{throw;}
		}

		/// <summary>
		/// Scans the appSettings/add children of the root and returns the first whose key attribute
		/// matches exactly, case included. Entries without a key attribute are skipped, and later
		/// duplicates are never reached. Returns null when nothing matches.
		/// </summary>
		private static System.Xml.XmlNode FindSettingNode(System.Xml.XmlElement root, string key)
		{
			foreach(System.Xml.XmlNode node in root.SelectNodes("appSettings/add"))
			{
				System.Xml.XmlAttribute keyAttrib = node.Attributes["key"];
				if(keyAttrib!=null && keyAttrib.Value==key)
				{
					return node;
				}
			}
			return null;
		}

		public static string GetValue(string key)
		{
			string val = "";
			try
			{		
				System.Xml.XmlElement myele = xmlDoc.DocumentElement;

				System.Xml.XmlNode myNode = 
					FindSettingNode(myele, key);
					
				// A missing key leaves val unchanged; a matching entry without a value attribute
				// throws NullReferenceException.
				if(myNode!=null)
				{
					val = myNode.Attributes["value"].Value;
				}
			}
			catch{throw;}
			return val;
		}

		public static bool SetValue(string key,string value)
		{
			return _SetValue(key,value,false);
		}
		
		public static bool SetValue(string key,string value,bool createKeyIfNotExist)
		{
			return _SetValue(key,value,createKeyIfNotExist);
		}

		/// <summary>
		/// Changes only the in-memory document, so SaveSettings must follow to persist it. An
		/// existing entry gets the trimmed value, while a new entry keeps the value as passed. When
		/// the key is missing and createKeyIfNotExist is false, nothing changes. True is the only
		/// result; failures throw.
		/// </summary>
		private static bool _SetValue(string key,string value,bool createKeyIfNotExist)
		{
			System.Xml.XmlNode newNode = null;
			try
			{		
				System.Xml.XmlElement myele = xmlDoc.DocumentElement;

				System.Xml.XmlNode myNode = 
					FindSettingNode(myele, key);
					
				if(myNode!=null)
				{
					myNode.Attributes["value"].Value = value.Trim();
				}
				else
				{
					if(createKeyIfNotExist==true)
					{
						newNode = CreateNode(key,value);
						// Appends to the root's first appSettings element; a document without one
						// throws NullReferenceException here.
						myele["appSettings"].AppendChild(newNode);
					}
				}
			}
			catch{throw;}
			return true;
		}

		/// <summary>
		/// Creates an add element with key and value attributes, owned by xmlDoc but unattached
		/// until the caller appends it.
		/// </summary>
		private static System.Xml.XmlNode CreateNode(string keyName,string keyValue)
		{
			System.Xml.XmlNode node = null;
			node = xmlDoc.CreateElement("add");
			System.Xml.XmlAttribute keyAttrib = xmlDoc.CreateAttribute("key");
			System.Xml.XmlAttribute valueAttrib = xmlDoc.CreateAttribute("value");
			
			keyAttrib.Value = keyName;
			valueAttrib.Value = keyValue;

			node.Attributes.Append(keyAttrib);
			node.Attributes.Append(valueAttrib);

			return node;
		}

		/// <summary>
		/// Overwrites the file with the whole in-memory document, including entries never changed;
		/// returns true or throws.
		/// </summary>
		public static bool SaveSettings()
		{
			try
			{
				xmlDoc.Save(ConfigSettings.configFilePath);
			}
			catch{throw;}
			finally
			{
								
			}
			return true;
		}
	}

	// This class inherits the BaseExportExcel class. Currently this class does not
	// have any functionality of its own.
	public class ExportExcel : BaseExportExcel
	{
		public ExportExcel()
		{
		}
	}
}
