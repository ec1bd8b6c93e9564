/*
 * Lists the ways a click can fail, and each value carries a Description attribute with readable
 * text for it.
 */
using System.ComponentModel;

namespace ChartboostSDK
{
	public enum CBClickError
	{
		[Description("Uri URL cannot be invoked")]
		UriInvalid,
		
		[Description("Uri not recognized as any kind of internally supported URL")]
		UriUnrecognized,
		
		[Description("Age Gate failed due to expiration of click action")]
		AgeGateFailure,
		
		[Description("Internal error")]
		Internal, 
	}
}
