/*
 * Tests whether a date counts as due for one policy row of a DataTable, and defines the drill-down
 * classes: a typed list of stages plus a holder for a type, base criteria and that list.
 * PlanNumberConstants gives plan numbers as strings. The classes share no state; DrillDown only
 * keeps references to whatever objects are assigned to its properties.
 */
using System;
using System.Data;
using Bralerio.Shared;
using System.Collections;
using Microsoft.Win32; 

namespace Bralerio.Shared.VMGold.VMPLife
{
	public class InvFunc
	{
		public InvFunc()
		{
		}

		/// <summary>
		/// Returns true only when fupDate lies between ComDate and premenddate inclusive, falls on
		/// the same day of the month as ComDate, and premmonths has no '*' at fupDate's month. An
		/// empty table or an unmatched number returns false; with several matching rows only the
		/// first is tested.
		/// </summary>
		public bool CheckDueDate(DataTable policyData, System.DateTime fupDate, double policyNo)
		{
            try
            {
                DataRow [] policyCollection = null;
                bool retVal = false;
                int fupMonth = 0;
                string    premmonths ;

                fupMonth = fupDate.Month;

                if (policyData.Rows.Count == 0) return false; 
                // Select throws EvaluateException if the table has no PolicyNo column.
                policyCollection = policyData.Select("PolicyNo = " + policyNo);
                if (policyCollection.Length == 0) return false;

                // Read one character per month, at index fupMonth - 1: for a fupDate in month 6
                // the sixth character (index 5) is checked, and '*' there rejects the date. A
                // string shorter than fupMonth throws ArgumentOutOfRangeException, but only when
                // the date checks before it pass, since && stops at the first false.
                premmonths = policyCollection[0]["premmonths"].ToString();

                // The comparisons include time of day, and a DBNull in either date column throws
                // InvalidCastException. Example: with ComDate on day 15, a fupDate on day 14 or 16
                // returns false whatever premmonths holds.
                if ((fupDate >= Convert.ToDateTime(policyCollection[0]["ComDate"])) &&
                    (fupDate <= Convert.ToDateTime(policyCollection[0]["premenddate"])) &&
                    (fupDate.Day == Convert.ToDateTime(policyCollection[0]["ComDate"]).Day) &&
                    premmonths.Substring((fupMonth-1),1) != "*")
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
                return retVal;
            }
            catch{throw;}
		}
	}

	#region DrillDown "Extended File Class"
	/// <summary>
	/// This is a custom collection of DrillDownStage instances. Each DrillDownStage
	/// is added/removed to this collection to form a stage set while using DrillDown
	/// object.
	/// </summary>
	public class DrillDownStages : System.Collections.CollectionBase
	{
		public DrillDownStages() 
		{
		}

		public void Add(DrillDownStage drillDownStage)
		{
            List.Add(drillDownStage);
		}

		/// <summary>
		/// Ignores index 0 and any index past the last stage, so the first stage can't be removed
		/// this way. With three stages, indexes 1 and 2 are removed while 0 and 3 do nothing. A
		/// negative index reaches RemoveAt and throws ArgumentOutOfRangeException.
		/// </summary>
		public void Remove(int index)
		{
            try
            {
                if (index > Count - 1 || index == 0)
                {
                }
                else
                {
                    List.RemoveAt(index);
                }
            }
            catch{throw;}
        }

		/// <summary>
		/// Casts the stored entry back to DrillDownStage; an index outside 0 to Count - 1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public DrillDownStage Item(int index)
		{
				return ((DrillDownStage)this.List[index]);

		}
	}

	/// <summary>
	/// DrillDown deals with DrillDown stages used in the grid.
	/// </summary>
	public class DrillDown
	{		
		/// <summary>
		/// The properties read and write these fields directly, and the constructor sets none of
		/// them, so Stages is null until a collection is assigned.
		/// </summary>
		private DrillDownType			drillDownType;
		private DBParameters			baseCriteria;
		private DrillDownStages			stages;

		public DrillDown() 
		{
		}

		public DrillDownType Type
		{
			get
			{
				return drillDownType;
			}
			set
			{
				drillDownType = value;
			}
		}

		public DBParameters BaseCriteria
		{
			get 
			{
				return baseCriteria;
			}
			set
			{
				baseCriteria = value;
			}
		}

		/// <summary>
		/// Hands out the assigned collection itself, so stages added through the getter change this
		/// DrillDown's list.
		/// </summary>
		public DrillDownStages Stages
		{
			get
			{
				return stages;
			}
			set
			{
				stages = value;
			}
		}
	}
	#endregion

	/// <summary>
	/// Declares no members; instances carry no data.
	/// </summary>
	public class VMPConstants
	{
		public VMPConstants()
		{
		}
	}



	// This class holds all the Plan Numbers being dealt in the VMP.
	public class PlanNumberConstants
	{       
		/// <summary>
		/// Values are strings, so they match only the exact text form: '027' or ' 27' does not
		/// equal PLAN_27 in an ordinal comparison.
		/// </summary>
		public const string PLAN_1   = "1";
		public const string PLAN_2   = "2";
		public const string PLAN_3   = "3";
		public const string PLAN_5   = "5";
		public const string PLAN_7   = "7";
		public const string PLAN_8   = "8";
		public const string PLAN_9   = "9";
		public const string PLAN_10   = "10";
		public const string PLAN_11   = "11";
		public const string PLAN_12   = "12";
		public const string PLAN_14   = "14";
		public const string PLAN_15   = "15";
		public const string PLAN_16   = "16";
		public const string PLAN_17   = "17";
		public const string PLAN_18   = "18";
		public const string PLAN_19   = "19";
		public const string PLAN_20   = "20";
		public const string PLAN_21   = "21";
		public const string PLAN_22   = "22";
		public const string PLAN_23   = "23";
		public const string PLAN_24   = "24";
		public const string PLAN_25   = "25";
		public const string PLAN_26   = "26";
		public const string PLAN_27   = "27";
		/// <summary>
		/// PLAN_27A and PLAN_27B hold the same text as PLAN_27, so a comparison can't tell the
		/// three apart. Two of them as case labels in one switch fail to compile.
		/// </summary>
		public const string PLAN_27A   = "27";
		public const string PLAN_27B   = "27";
		public const string PLAN_28   = "28";
		public const string PLAN_33   = "33";
		public const string PLAN_34   = "34";
		public const string PLAN_35   = "35";
		public const string PLAN_36   = "36";
		public const string PLAN_37   = "37";
		public const string PLAN_38   = "38";
		public const string PLAN_39   = "39";
		public const string PLAN_40   = "40";
		public const string PLAN_41   = "41";
		public const string PLAN_42   = "42";
		public const string PLAN_43   = "43";
		public const string PLAN_44   = "44";

		public const string PLAN_45   = "45";
		public const string PLAN_46   = "46";
		public const string PLAN_47   = "47";
		public const string PLAN_48   = "48";
		public const string PLAN_49   = "49";
		public const string PLAN_50   = "50";
		public const string PLAN_51   = "51";
        public const string PLAN_52 = "52";
		public const string PLAN_53   = "53";
		public const string PLAN_54   = "54";
		public const string PLAN_58   = "58";
		public const string PLAN_60   = "60";
		public const string PLAN_61   = "61";
        public const string PLAN_64 = "64";
		public const string PLAN_66   = "66";
		public const string PLAN_67   = "67";
		public const string PLAN_73   = "73";
		public const string PLAN_74   = "74";
		public const string PLAN_75   = "75";
        public const string PLAN_76 = "76";
		public const string PLAN_77   = "77";
		public const string PLAN_78   = "78";
		public const string PLAN_79   = "79";
		public const string PLAN_80   = "80";
		public const string PLAN_81   = "81";
		public const string PLAN_83   = "83";
		public const string PLAN_84   = "84";
		public const string PLAN_85   = "85";
		public const string PLAN_86   = "86";
		public const string PLAN_87   = "87";
		public const string PLAN_88   = "88";
		public const string PLAN_89   = "89";
        public const string PLAN_90 = "90";
		public const string PLAN_91   = "91";
		public const string PLAN_92   = "92";
		public const string PLAN_93	= "93";
		public const string PLAN_94   = "94";
		public const string PLAN_95   = "95";
		public const string PLAN_96   = "96";
		public const string PLAN_97   = "97";
		/// <summary>
		/// PLAN_97A equals PLAN_97, with the same effect on comparisons and switch labels.
		/// </summary>
		public const string PLAN_97A   = "97";

		public const string PLAN_101   = "101";
		public const string PLAN_102   = "102";
		public const string PLAN_103   = "103";
		public const string PLAN_104   = "104";
		public const string PLAN_105   = "105";
		public const string PLAN_106   = "106";
		public const string PLAN_107   = "107";
		public const string PLAN_108   = "108";
		public const string PLAN_109   = "109";
		public const string PLAN_110   = "110";
        public const string PLAN_111 = "111";
		public const string PLAN_112   = "112";
		public const string PLAN_113   = "113";
		public const string PLAN_114   = "114";
		public const string PLAN_115   = "115";
		public const string PLAN_116   = "116";
		public const string PLAN_117   = "117";

		public const string PLAN_121   = "121";
        /// <summary>
        /// PLAN_122E, PLAN_122L and PLAN_122N all hold "122" and are interchangeable in
        /// comparisons.
        /// </summary>
        public const string PLAN_122E = "122";
        public const string PLAN_122L = "122";
		public const string PLAN_122N   = "122";
		public const string PLAN_123   = "123";
		public const string PLAN_124   = "124";
		public const string PLAN_125   = "125";
		public const string PLAN_126   = "126";
		            
		public const string PLAN_128   = "128";
		public const string PLAN_129   = "129";
		            
		public const string PLAN_131   = "131";
        public const string PLAN_132 = "132";
        public const string PLAN_133 = "133";
		public const string PLAN_135   = "135";
		public const string PLAN_136   = "136";
		public const string PLAN_137   = "137";
		public const string PLAN_140   = "140";
        public const string PLAN_141 = "141";
		public const string PLAN_142   = "142";
        public const string PLAN_143 = "143";
		public const string PLAN_144   = "144";
		public const string PLAN_145   = "145";
		public const string PLAN_146   = "146";
		public const string PLAN_147   = "147";
		public const string PLAN_148   = "148";
		public const string PLAN_149   = "149";
		public const string PLAN_150   = "150";
		public const string PLAN_151   = "151";
		public const string PLAN_152   = "152";
		public const string PLAN_153   = "153";
		public const string PLAN_154   = "154";
		public const string PLAN_155   = "155";
		public const string PLAN_156   = "156";
		public const string PLAN_157   = "157";
		public const string PLAN_158   = "158";
		public const string PLAN_159   = "159";
		public const string PLAN_160   = "160";
		public const string PLAN_161   = "161";
		public const string PLAN_162   = "162";
		public const string PLAN_163   = "163";
		public const string PLAN_164   = "164";
		public const string PLAN_165   = "165";
		public const string PLAN_166   = "166";
		public const string PLAN_167   = "167";
		public const string PLAN_168   = "168";
		public const string PLAN_169   = "169";
		public const string PLAN_170   = "170";
		public const string PLAN_171   = "171";
		public const string PLAN_172   = "172";
		public const string PLAN_173   = "173";
		public const string PLAN_174   = "174";
		public const string PLAN_175   = "175";
		public const string PLAN_176   = "176";
		public const string PLAN_177   = "177";
		public const string PLAN_178   = "178";
		public const string PLAN_179   = "179";
		public const string PLAN_180   = "180";
		public const string PLAN_181   = "181";

        public const string PLAN_183   = "183";
        public const string PLAN_184 = "184";
        public const string PLAN_185 = "185";
        public const string PLAN_186 = "186";
        public const string PLAN_187 = "187";
        public const string PLAN_188 = "188";
        public const string PLAN_189 = "189";


        public const string PLAN_190 = "190";
        public const string PLAN_191 = "191";
        public const string PLAN_192 = "192";
        public const string PLAN_193 = "193";
        public const string PLAN_194 = "194";
        public const string PLAN_195 = "195";
        public const string PLAN_196 = "196";
        public const string PLAN_197 = "197";
        public const string PLAN_199 = "199";

		public const string PLAN_801   = "801";
		public const string PLAN_802   = "802";
		public const string PLAN_803   = "803";
		public const string PLAN_804   = "804";
		public const string PLAN_805   = "805";
		public const string PLAN_806   = "806";

		public const string PLAN_901	= "901";
		public const string PLAN_902	= "902";

	}
}
