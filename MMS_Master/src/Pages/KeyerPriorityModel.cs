using System;
using System.Collections.Generic;
using System.ComponentModel;
using Devices;
using UIShared.ViewModel;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Model of the keyer priority page: the current key priority of an M/E's primary and secondary
	/// partitions (Transition.CurrentKeyPriority), eight 4-bit slots with P1 in the lowest bits,
	/// each holding a keyer (0 is K1), and the slot chosen; the eDPM_Priority page does the same for
	/// the eDPM. Moving the chosen slot writes the new priority to the frame.
	/// </summary>
	public class KeyerPriorityModel : ModelBase
	{
		private const int SlotCount = 8;
		private const int SlotBits = 4;

		private MixEffectBase masterME;
		private int masterPartition;
		private int masterSlot;

		public MixEffectBase MasterME
		{
			get { return masterME; }
			set
			{
				if (masterME != null)
				{
					foreach (Partition partition in masterME.Partitions)
					{
						partition.Transition.CurrentKeyPriority.PropertyChanged -= OnPriorityChanged;
					}
				}
				masterME = value;
				if (masterME != null)
				{
					foreach (Partition partition in masterME.Partitions)
					{
						partition.Transition.CurrentKeyPriority.PropertyChanged += OnPriorityChanged;
					}
				}
				OnPropertyChanged("MasterME");
				OnPriorityChanged(this, null);
			}
		}

		/// <summary>
		/// The keyers of the primary stack, P1 first.
		/// </summary>
		public IList<string> PrimaryStack
		{
			get { return GetStack(0); }
		}

		public IList<string> SecondaryStack
		{
			get { return GetStack(1); }
		}

		/// <summary>
		/// The slot chosen in the primary stack, -1 while the secondary one has the choice; a list
		/// that clears its selection sets -1, which changes nothing.
		/// </summary>
		public int PrimarySlot
		{
			get { return masterPartition == 0 ? masterSlot : -1; }
			set { Select(0, value); }
		}

		public int SecondarySlot
		{
			get { return masterPartition == 1 ? masterSlot : -1; }
			set { Select(1, value); }
		}

		public void MoveToTop()
		{
			MoveTo(0);
		}

		public void MoveUp()
		{
			MoveTo(masterSlot - 1);
		}

		public void MoveDown()
		{
			MoveTo(masterSlot + 1);
		}

		/// <summary>
		/// The bottom is the slot of the M/E's last keyer.
		/// </summary>
		public void MoveToBottom()
		{
			MoveTo(masterME == null ? -1 : Math.Min(masterME.Keyers.Count, SlotCount) - 1);
		}

		/// <summary>
		/// Takes the chosen slot's keyer out and puts it in the given slot, the slots between moving
		/// by one, as eDPM_Priority does; the choice follows the keyer.
		/// </summary>
		private void MoveTo(int slot)
		{
			if (masterME == null || slot < 0 || slot >= SlotCount || slot == masterSlot)
			{
				return;
			}
			IProperty priority = masterME.Partitions[masterPartition].Transition.CurrentKeyPriority;
			uint word = Convert.ToUInt32(priority.Property ?? 0u);
			List<uint> slots = new List<uint>();
			for (int i = 0; i < SlotCount; i++)
			{
				slots.Add((word >> (SlotBits * i)) & 0xF);
			}
			uint keyer = slots[masterSlot];
			slots.RemoveAt(masterSlot);
			slots.Insert(slot, keyer);
			word = 0;
			for (int i = 0; i < SlotCount; i++)
			{
				word |= slots[i] << (SlotBits * i);
			}
			priority.Property = word;
			Select(masterPartition, slot);
		}

		private void Select(int partition, int slot)
		{
			if (slot >= 0)
			{
				masterPartition = partition;
				masterSlot = slot;
			}
			OnPropertyChanged("PrimarySlot");
			OnPropertyChanged("SecondarySlot");
		}

		private IList<string> GetStack(int partition)
		{
			List<string> stack = new List<string>();
			if (masterME != null && partition < masterME.Partitions.Count)
			{
				int word = (int)Convert.ToUInt32(masterME.Partitions[partition].Transition.CurrentKeyPriority.Property ?? 0u);
				for (int i = 0; i < SlotCount; i++)
				{
					stack.Add(KeyPriorityConverter.IntToKeyer(word, (KeyPriorityConverter.E_PriorityNum)i));
				}
			}
			return stack;
		}

		private void OnPriorityChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("PrimaryStack");
			OnPropertyChanged("SecondaryStack");
			OnPropertyChanged("PrimarySlot");
			OnPropertyChanged("SecondarySlot");
		}
	}
}
