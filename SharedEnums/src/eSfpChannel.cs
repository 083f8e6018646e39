/*
 * SFP channels are numbered in A/B pairs from 1, with 0 for unknown. Channel n A is 2n-1 and B is
 * 2n, so k3B is 6.
 */
namespace SharedEnums {
    public enum eSfpChannel : int {
        kSfpchannelUnknown = 0,

        k1A = 1,
        k1B = 2,
        k2A = 3,
        k2B = 4,
        k3A = 5,
        k3B = 6,
        k4A = 7,
        k4B = 8,
        k5A = 9,
        k5B = 10,
        k6A = 11,
        k6B = 12,
        k7A = 13,
        k7B = 14,
        k8A = 15,
        k8B = 16,

        /// <summary>
        /// The three kSfpLast members end at 2, 8 and 16, which gives one, four or eight A/B pairs
        /// counted from kSfpFirst at 1.
        /// </summary>
        kSfpFirst = k1A,
        kSfpLast_PTPMezz = k1B,
        kSfpLast_IPIO_8x4 = k4B,
        kSfpLast_IPIO_16x8 = k8B,
    }
}
