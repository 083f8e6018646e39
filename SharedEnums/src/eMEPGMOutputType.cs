/*
 * Program outputs A to D are 0 to 3, previews A to D are 4 to 7, and a second preview is 8.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMEPGMOutputType
	{	// don't forget to edit the SharedEnums::eMEPGMOutputType files as necessary

		kMEOutputA		=	0,
		kMEOutputB		=	1,
		kMEOutputC		=	2,
		kMEOutputD		=	3,

		kMEOutputPvwA	=	4,
		kMEOutputPvwB	=	5,
		kMEOutputPvwC	=	6,
		kMEOutputPvwD	=	7,

		kMEOutputPvw2	=	8,

		kNumRealOutputs	=	7,

		kMEPGMOutputLastItem	=	kMEOutputPvwA,
		/// <summary>
		/// kMEPGMOutputLastItem and kMEOutputAll both equal 4, so a loop below them covers only
		/// outputs A to D.
		/// </summary>
		kMEOutputAll			=	kMEOutputPvwA,

		kMEPGMOutputDSKCleanFeed	=	kMEOutputB,
		ePgmOut1 = kMEOutputA,
		ePgmOut2 = kMEOutputB,
		ePgmOut3 = kMEOutputC,
		ePgmOut4 = kMEOutputD,
		ePGMOutA = kMEOutputA,
		ePGMOutB = kMEOutputB,
	}
}
