/*
 * Lists sixteen node values and an all-nodes value.
 */
namespace SharedEnums
{
	public enum IS05NodeType
	{
		kIS05Node1,
		kIS05Node2,
		kIS05Node3,
		kIS05Node4,
		kIS05Node5,
		kIS05Node6,
		kIS05Node7,
		kIS05Node8,
		kIS05Node9,
		kIS05Node10,
		kIS05Node11,
		kIS05Node12,
		kIS05Node13,
		kIS05Node14,
		kIS05Node15,
		kIS05Node16,
		/// <summary>
		/// Follows kIS05Node16, so it falls outside the kIS05First to kIS05Last range.
		/// </summary>
		kIS05NodeAll,
		kIS05First = kIS05Node1,
		kIS05Last = kIS05Node16,
	}
}
