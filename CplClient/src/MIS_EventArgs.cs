/*
 * Pairs a list item status with a ModularIPItem in one settable object.
 */
using System;
using SharedEnums;
namespace CplClient
{
	// ---------------------------------------------------------
	public class ModularIPItemEventArgs
	{
		public ModularIPItemEventArgs()
			: base()
		{
			// Created here so Item is usable before any caller assigns one.
			Item = new ModularIPItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public ModularIPItem Item { get; set; }
	}
}
