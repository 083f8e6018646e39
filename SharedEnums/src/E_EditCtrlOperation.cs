/*
 * Edit operations numbered 0 to 10, most with an unprefixed alias that shares its value.
 */
namespace SharedEnums
{
	public enum E_EditCtrlOperation
	{
		kNoOperation = 0,
		kReplace,
		kInsertBefore,
		kInsertAfter,
		kDelete,
		kCut,
		kCopy,
		kPaste,
		kMoveUp,
		kMoveDown,
		kUndo,
		/// <summary>
		/// The aliases add no new values, and kUndo has none, so Enum.ToString may return either
		/// name for a shared value.
		/// </summary>
		Copy = kCopy,
		Cut = kCut,
		Delete = kDelete,
		InsertAfter = kInsertAfter,
		InsertBefore = kInsertBefore,
		MoveDown = kMoveDown,
		MoveUp = kMoveUp,
		None = kNoOperation,
		Paste = kPaste,
		Replace = kReplace,
	}
}
