/*
 * Holds WPF pages inside containers that hand out a ContentControl host, and groups those
 * containers by name so they can be looked up. The generic containers create their page type
 * lazily on the first request and keep that one instance. Their bool result says whether the
 * request is a repeat. The embedded container forwards each request to another container.
 * PageControlContainer caches a page the same way, but without a host control.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CsLib;
using LogNut;
using UIShared;
using System.Linq.Expressions;
using System.Windows.Threading;
using EMS.Interfaces.Pages;
using SharedEnums;
using MMS_Master.Pages;

namespace MMS_Master
{
	#region UserControlContainer

	public class UserControlContainerCollection : DependencyObject, IUserControlContainerCollection
	{
		private string _name;
		/// <summary>
		/// AddUserControlContainer fills _children and _dict together; the dictionary serves both
		/// name lookups and the listing of names.
		/// </summary>
		private List<IUserControlContainer> _children = new List<IUserControlContainer>();
		private Dictionary<string, IUserControlContainer> _dict = new Dictionary<string, IUserControlContainer>();

		public UserControlContainerCollection(string Name)
		{
			_name = Name;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public void AddUserControlContainer(IUserControlContainer container)
		{
			_children.Add(container);
			// Container names must be unique and non-null: Dictionary.Add throws ArgumentException
			// on a repeated name and ArgumentNullException on a null one.
			_dict.Add(container.Name, container);
		}

		public IUserControlContainer GetUserControlContainer(string name)
		{
			IUserControlContainer container = null;
			// An unknown name leaves container null, so callers get null rather than an exception.
			_dict.TryGetValue(name, out container);
			return container;
		}

		public IEnumerable<string> UserControlContainerNames
		{
			get
			{
				// Returns the dictionary's live key collection, so names added later appear in it,
				// and adding a container while enumerating makes the enumeration throw.
				return _dict.Keys;
			}
		}
	}

    public abstract class UserControlContainer : IUserControlContainer
    {
        protected readonly ContentControl _contentControl = new ContentControl();

        public abstract bool GetContentControl(out ContentControl page);

        public string MenuPageId { get; set; }
        public bool IsModern { get; set; } = false;

        protected UserControlContainer(string name)
        {
            Name = name;
        }

        public string Name { get; }
        /// <summary>
        /// Exposes the host control so callers can reach its Dispatcher and check thread access
        /// before touching the content.
        /// </summary>
        public DispatcherObject DispatcherObject { get { return _contentControl; } }

        public virtual bool ContainsPage(Type page)
        {
            // Matches the exact runtime type of the hosted content; a subclass of page does not
            // match.
            return _contentControl?.Content != null && _contentControl.Content.GetType() == page;
        }

        public virtual bool ContainsPage(IPageBase page)
        {
            return _contentControl?.Content != null && _contentControl.Content.GetType() == page.GetType();
        }

        public virtual bool ContainsPage(PageBase page)
        {
            return _contentControl?.Content != null && _contentControl.Content.GetType() == page.GetType();
        }
    }

    public class UserControlContainer<TControlType> : IUserControlContainer where TControlType : PageBase, new()
	{
		private TControlType _userControl;
		private bool controlIsCreated;

        public string MenuPageId { get; set; }
        public bool IsModern { get; set; } = false;

        protected readonly ContentControl contentControl = new ContentControl();

		public UserControlContainer (string name)
		{
			Name = name;
            controlIsCreated = false;
		}

		public string  Name { get; }
		public DispatcherObject DispatcherObject { get { return contentControl; } }

		private TControlType UserControl
		{
			get
			{
			    if (_userControl == null)
			    {
			        // The page is built on first access and then reused, so its state persists
			        // across every later request to this container.
			        _userControl = new TControlType();
			    }
				return _userControl;
			}
		}

		private bool ControlIsCreated
		{
			get {return controlIsCreated;}
		}

		public bool GetContentControl(out ContentControl page)
		{
			// The flag is read before it is set, so the first call returns false and every later
			// call returns true.
			bool controlCreated = ControlIsCreated;

			contentControl.Content = UserControl;
			page = contentControl;

			controlIsCreated = true;

			return controlCreated; // return if control was created
		}

        public bool ContainsPage(Type page)
        {
            return contentControl.Content != null && contentControl.Content.GetType() == page;
        }

        public bool ContainsPage(IPageBase page)
        {
            // Unlike the type comparisons above, this overload checks reference identity against
            // the single cached page instance.
            return contentControl.Content != null && contentControl.Content == page;
        }
    }

    public class EmbeddedUserControlContainer : UserControlContainer
    {
        private readonly IUserControlContainer _embeddedContainer;

        public EmbeddedUserControlContainer(string name, IUserControlContainer embeddedContainer)
            : base(name)
        {
            _embeddedContainer = embeddedContainer;
        }

        public override bool GetContentControl(out ContentControl page)
        {
            page = null;
            // With no embedded container, page stays null and the result is false; otherwise both
            // the host and the result come from the embedded container.
            return _embeddedContainer != null && _embeddedContainer.GetContentControl(out page);
        }
    }
	#endregion

	#region PageControlContainer

	public class PageControlContainer<TPage> :
		IPageControlContainer
		where TPage : PageBase, new()
	{
		private TPage _cachedPage;

		public bool GetPage(out PageBase page)
		{
            bool controlCreated = true;

			// The first call builds and caches the page and returns false; each later call hands
			// back the same instance and returns true.
			if (_cachedPage == null)
			{
				_cachedPage = new TPage();
                controlCreated = false; // control was NOT created, was first time
			}

			page = _cachedPage;

			return controlCreated;
		}
	}

	#endregion
}
