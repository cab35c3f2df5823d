/*
 * Four payment tiers, numbered 0 to 3 from non-paying to large.
 */
namespace Together
{
	public enum TGPayingUser
	{
		TGNonPayingUser,
		TGSmallPaymentUser,
		TGMediumPaymentUser,
		TGLargePaymentUser
	}
}
