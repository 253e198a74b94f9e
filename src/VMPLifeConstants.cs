using Bralerio.Shared;

namespace Bralerio.Shared.VMGold.VMPLife
{
    public class PaymentModeConstants
    {
        public const string YEARLY = "Y";
        public const string HALF_YEARLY = "H";
        public const string QUARTERLY = "Q";
        public const string MONTHLY = "M";
        public const string SINGLE = "O";
        public const string SSS = "S";
    }




	// This class handles all the recovery causes occured in the adjustments. Each 
	// recovery cause is being identified by this code.
	public class CommissionRecoveryCode
	{
		public const string WRONG_ADJ_REVERSED = "03";
		public const string POLICY_ALTERATION = "06";
		public const string CHEQUE_DISHONOURED = "09";
		public const string POLICY_CANCELLATION = "10";
		public const string MISCELLANEOUS	=	"W";
	}
}
