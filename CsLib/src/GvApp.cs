/*
 * Gives a WPF application a typed way to reach itself, plus product metadata and a single shared
 * Interlocution. The product name comes from the AssemblyProductAttribute of the running
 * subclass's assembly. It feeds the short name, the dialog and identification prefixes, and a
 * per-machine data folder. Most values are worked out on first read and cached in fields, so later
 * changes to overridden members don't reach a value that is already cached.
 */
using System;
using System.IO;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Reflection;

namespace CsLib
{
	public class GvApp : Application, IApp
	{
		/// <summary>
		/// Returns null when the current application is not a GvApp, whereas Current casts directly
		/// and throws in that case.
		/// </summary>
		public static GvApp The
		{
			[DebuggerStepThrough] get { return Application.Current as GvApp; }
		}
		public static new GvApp Current
		{
			[DebuggerStepThrough]
			get { return (GvApp)Application.Current; }
		}

		private static volatile Interlocution s_TheInterlocution;

		public static IInterlocution Interlocution
		{
			get
			{
				// The outer check skips the lock once the instance exists; the inner check, with
				// the volatile field, lets only one racing thread create it. If the current
				// application is not an IApp, this returns null.
				if (s_TheInterlocution == null && Application.Current is IApp)
				{
					IApp TmpApp = (IApp)Application.Current;
					lock (s_syncRoot)
					{
						if (s_TheInterlocution == null)
						{
							s_TheInterlocution = new Interlocution(TmpApp.NameShort);
						}
					}
				}
				return s_TheInterlocution;
			}
		}

		public virtual IInterlocution TheInterlocution
		{
			get { return Interlocution; }
		}

		protected string _sProductName;
		public virtual string ProductName
		{
			get
			{
				if (_sProductName == null)
				{
					// GetType() resolves to the derived class, so a subclass in another assembly
					// reports its own product.
					var attribs = Attribute.GetCustomAttribute(GetType().Assembly, typeof(AssemblyProductAttribute));
					_sProductName = ((AssemblyProductAttribute)attribs).Product;
				}
				return _sProductName;
			}
		}

		public virtual string NameShort
		{
			get { return ProductName; }
		}

		public virtual string DialogTitlebarPrefix
		{
			get { return VendorName + " " + NameShort; }
		}

		public virtual string ProductIdentificationPrefix
		{
			get { return VendorName + " " + NameShort; }
		}

		private string _sExecutablePath;
		public string ExecutablePath
		{
			get
			{
				if (string.IsNullOrEmpty(_sExecutablePath))
				{
					// Reads the assembly of Application.Current's type, not of this instance.
					Assembly asm = System.Windows.Application.Current.GetType().Assembly;
					_sExecutablePath = asm.Location;
				}
				return _sExecutablePath;
			}
		}


		public GvApp()
			: base()
		{
		}

		public virtual string VendorName
		{
			get { return "CYLAREX"; }
		}
		protected string _sThisApplicationDataFolder;

		public virtual string ThisApplicationDataFolder
		{
			get
			{
				if (string.IsNullOrEmpty(_sThisApplicationDataFolder))
				{
					string tmpDataOutputFolder = Path.Combine(this.VendorName, this.ProductName);
					// Builds the shared per-machine data path, for example
					// CommonApplicationData\CYLAREX\ProductName.
					_sThisApplicationDataFolder = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), tmpDataOutputFolder);
				}
				return _sThisApplicationDataFolder;
			}

		}



		/// <summary>
		/// Guards creation of the shared Interlocution.
		/// </summary>
		private static object s_syncRoot = new object();
	}
}
