/*
 * Lays out equal-size item containers in rows of ChildWidth by ChildHeight, scrolls them
 * vertically by pixels, and creates containers only for the rows inside the viewport. Measure
 * records the extent and viewport, turns the vertical offset into a visible item range, generates
 * and measures the containers for that range, and then removes any outside it. Arrange places each
 * child in the cell given by its item index, and one shared TranslateTransform shifts the whole
 * panel up by the offset. Every vertical scroll command goes through SetVerticalOffset, which
 * clamps the offset, moves the transform and asks for a new measure.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The items panel of long lists of equal tiles (ChildWidth by ChildHeight): it lays the items
    /// out left to right in rows, scrolls by pixels, and creates only the rows in view.
    /// </summary>
    public class VirtualizingWrapPanel : VirtualizingPanel, IScrollInfo
    {
        /// <summary>
        /// Width of every cell in pixels. The per-row count is the available width divided by this,
        /// so a change needs a new measure and arrange.
        /// </summary>
        public static readonly DependencyProperty ChildWidthProperty =
            DependencyProperty.Register("ChildWidth", typeof(double), typeof(VirtualizingWrapPanel),
                new FrameworkPropertyMetadata(100.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Height of every row in pixels. It is the line and wheel step, and it decides which row a
        /// vertical offset falls in.
        /// </summary>
        public static readonly DependencyProperty ChildHeightProperty =
            DependencyProperty.Register("ChildHeight", typeof(double), typeof(VirtualizingWrapPanel),
                new FrameworkPropertyMetadata(100.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// This is the panel's RenderTransform, and its Y is the negative vertical offset. Children
        /// stay arranged at their absolute row positions and are drawn scrolled without being
        /// arranged again.
        /// </summary>
        private readonly TranslateTransform trans = new TranslateTransform();
        /// <summary>
        /// Per-row count times ChildWidth by row count times ChildHeight, as UpdateScrollInfo last
        /// computed it.
        /// </summary>
        private Size extent = new Size(0, 0);
        /// <summary>
        /// The size last passed to measure or arrange. Its height bounds the visible range and the
        /// offset clamp.
        /// </summary>
        private Size viewport = new Size(0, 0);
        /// <summary>
        /// Only Y is assigned, by SetVerticalOffset, so X stays zero.
        /// </summary>
        private Point offset;

        public VirtualizingWrapPanel()
        {
            // Without this, a new offset would change which children exist but not where they are
            // drawn.
            this.RenderTransform = this.trans;
        }

        public double ChildWidth
        {
            get { return (double)GetValue(ChildWidthProperty); }
            set { SetValue(ChildWidthProperty, value); }
        }

        public double ChildHeight
        {
            get { return (double)GetValue(ChildHeightProperty); }
            set { SetValue(ChildHeightProperty, value); }
        }

        /// <summary>
        /// Scrolls the row of the item into view.
        /// </summary>
        public void BringItemIntoView(object item)
        {
            // Null when the panel is not the items host of an ItemsControl, and then nothing
            // scrolls.
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            if (itemsControl == null)
            {
                return;
            }
            // An item not in the list gives -1 and is ignored.
            int index = itemsControl.Items.IndexOf(item);
            if (index >= 0)
            {
                this.MakeVisible(index);
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Runs first because GetVisibleRange reads the viewport stored here.
            this.UpdateScrollInfo(availableSize);

            int firstVisible, lastVisible;
            // Example: with ChildHeight 100, a viewport 350 high, 4 per row and offset 150, first
            // = floor(1.5)*4 = 4 and last = ceil(5)*4-1 = 19, so rows 1 to 4, cut to the last item
            // index.
            this.GetVisibleRange(out firstVisible, out lastVisible);

            // Ensure the generator is created before Children is read.
            UIElementCollection children = this.InternalChildren;
            IItemContainerGenerator generator = this.ItemContainerGenerator;
            if (generator != null)
            {
                // A non-zero Offset means the first visible item has no container yet and falls
                // after child Index, which is why the slot for a new child is Index + 1.
                GeneratorPosition startPos = generator.GeneratorPositionFromIndex(firstVisible);
                int childIndex = (startPos.Offset == 0) ? startPos.Index : startPos.Index + 1;
                // Passing true lets generation begin on an already realized item; disposing ends
                // the generation batch.
                using (generator.StartAt(startPos, GeneratorDirection.Forward, true))
                {
                    for (int itemIndex = firstVisible; itemIndex <= lastVisible; ++itemIndex, ++childIndex)
                    {
                        bool newlyRealized;
                        UIElement child = generator.GenerateNext(out newlyRealized) as UIElement;
                        // Stops when no container comes back, as after the last item.
                        if (child == null)
                        {
                            break;
                        }
                        // Only new containers are inserted. Containers already realized are in
                        // place and are just measured again.
                        if (newlyRealized)
                        {
                            // childIndex follows the current item's slot, so children stay in item
                            // order and the generator positions of CleanUpItems and
                            // ArrangeOverride map back to the right items.
                            if (childIndex >= children.Count)
                            {
                                this.AddInternalChild(child);
                            }
                            else
                            {
                                this.InsertInternalChild(childIndex, child);
                            }
                            generator.PrepareItemContainer(child);
                        }
                        // Each child gets exactly one cell, whatever size it would like.
                        child.Measure(new Size(this.ChildWidth, this.ChildHeight));
                    }
                }
                // Runs after generation so that containers of rows scrolled out of range are
                // released and removed.
                this.CleanUpItems(firstVisible, lastVisible);
            }

            // Under infinite space the panel asks for its whole extent; otherwise it takes all the
            // space it is given.
            return new Size(double.IsInfinity(availableSize.Width) ? this.extent.Width : availableSize.Width,
                            double.IsInfinity(availableSize.Height) ? this.extent.Height : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            IItemContainerGenerator generator = this.ItemContainerGenerator;
            // Repeated with the final size so the extent and viewport match the width actually
            // arranged.
            this.UpdateScrollInfo(finalSize);
            for (int i = 0; i < this.Children.Count; i++)
            {
                UIElement child = this.Children[i];
                // Turns the child's slot back into its item index; the cell follows from the index
                // alone.
                int itemIndex = generator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0));
                int perRow = this.ChildrenPerRow(finalSize.Width);
                // Example: with 4 per row, item 9 lands at column 1, row 2, that is (ChildWidth,
                // 2*ChildHeight). The transform then shifts it by the offset.
                child.Arrange(new Rect((itemIndex % perRow) * this.ChildWidth, (itemIndex / perRow) * this.ChildHeight,
                                       this.ChildWidth, this.ChildHeight));
            }
            return finalSize;
        }

        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            // For removed, replaced or moved items, the containers are dropped at the position the
            // generator reports. Other actions change no children here and are picked up by the
            // next measure.
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    this.RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;
            }
        }

        private void CleanUpItems(int minDesiredGenerated, int maxDesiredGenerated)
        {
            UIElementCollection children = this.InternalChildren;
            IItemContainerGenerator generator = this.ItemContainerGenerator;
            // Walks from the end so that removing a child does not shift the slots still to be
            // checked.
            for (int i = children.Count - 1; i >= 0; i--)
            {
                GeneratorPosition childGeneratorPos = new GeneratorPosition(i, 0);
                int itemIndex = generator.IndexFromGeneratorPosition(childGeneratorPos);
                if (itemIndex < minDesiredGenerated || itemIndex > maxDesiredGenerated)
                {
                    // Releases the container in the generator, then drops it from the children at
                    // the same slot.
                    generator.Remove(childGeneratorPos, 1);
                    this.RemoveInternalChildRange(i, 1);
                }
            }
        }

        private int ItemCount
        {
            get
            {
                ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
                // Zero without an owner; the visible range then ends at -1 and nothing is
                // generated.
                return (itemsControl != null) ? itemsControl.Items.Count : 0;
            }
        }

        private int ChildrenPerRow(double width)
        {
            // Width floored by ChildWidth, never below 1, and an infinite width puts every item in
            // one row. For example, width 450 with ChildWidth 100 gives 4.
            return Math.Max(1, double.IsInfinity(width) ? this.ItemCount : (int)Math.Floor(width / this.ChildWidth));
        }

        private void GetVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            int perRow = this.ChildrenPerRow(this.viewport.Width);
            firstVisibleItemIndex = (int)Math.Floor(this.offset.Y / this.ChildHeight) * perRow;
            // Ceiling takes in a partly shown bottom row. The result is clamped to the last item
            // and can fall below the first index when the list is short.
            lastVisibleItemIndex = (int)Math.Ceiling((this.offset.Y + this.viewport.Height) / this.ChildHeight) * perRow - 1;
            int itemCount = this.ItemCount;
            if (lastVisibleItemIndex >= itemCount)
            {
                lastVisibleItemIndex = itemCount - 1;
            }
        }

        private void UpdateScrollInfo(Size availableSize)
        {
            int perRow = this.ChildrenPerRow(availableSize.Width);
            // Rounds up so a partial last row counts; for example, 10 items at 4 per row give 3
            // rows.
            int rows = (this.ItemCount + perRow - 1) / perRow;
            Size newExtent = new Size(perRow * this.ChildWidth, rows * this.ChildHeight);
            // ScrollOwner is told only when a value changes, so repeated layout passes do not make
            // it query again.
            if (newExtent != this.extent)
            {
                this.extent = newExtent;
                if (this.ScrollOwner != null)
                {
                    this.ScrollOwner.InvalidateScrollInfo();
                }
            }
            if (availableSize != this.viewport)
            {
                this.viewport = availableSize;
                if (this.ScrollOwner != null)
                {
                    this.ScrollOwner.InvalidateScrollInfo();
                }
            }
        }

        private void MakeVisible(int index)
        {
            int perRow = this.ChildrenPerRow(this.viewport.Width);
            // Top of the item's row. The offset moves only when that row lies above or below the
            // viewport.
            double top = (index / perRow) * this.ChildHeight;
            if (top < this.offset.Y)
            {
                this.SetVerticalOffset(top);
            }
            else if (top + this.ChildHeight > this.offset.Y + this.viewport.Height)
            {
                // Aligns the bottom of the row with the bottom of the viewport.
                this.SetVerticalOffset(top + this.ChildHeight - this.viewport.Height);
            }
        }

        #region IScrollInfo

        /// <summary>
        /// Set by the hosting ScrollViewer; when it is null, the scroll changes notify no one.
        /// </summary>
        public ScrollViewer ScrollOwner { get; set; }

        public bool CanHorizontallyScroll { get; set; }

        public bool CanVerticallyScroll { get; set; }

        public double HorizontalOffset
        {
            get { return this.offset.X; }
        }

        public double VerticalOffset
        {
            get { return this.offset.Y; }
        }

        public double ExtentHeight
        {
            get { return this.extent.Height; }
        }

        public double ExtentWidth
        {
            get { return this.extent.Width; }
        }

        public double ViewportHeight
        {
            get { return this.viewport.Height; }
        }

        public double ViewportWidth
        {
            get { return this.viewport.Width; }
        }

        public void LineUp()
        {
            // One line is one row.
            this.SetVerticalOffset(this.VerticalOffset - this.ChildHeight);
        }

        public void LineDown()
        {
            this.SetVerticalOffset(this.VerticalOffset + this.ChildHeight);
        }

        public void PageUp()
        {
            // One page is one viewport height.
            this.SetVerticalOffset(this.VerticalOffset - this.viewport.Height);
        }

        public void PageDown()
        {
            this.SetVerticalOffset(this.VerticalOffset + this.viewport.Height);
        }

        public void MouseWheelUp()
        {
            this.SetVerticalOffset(this.VerticalOffset - this.ChildHeight);
        }

        public void MouseWheelDown()
        {
            this.SetVerticalOffset(this.VerticalOffset + this.ChildHeight);
        }

        public void LineLeft()
        {
        }

        public void LineRight()
        {
        }

        public void PageLeft()
        {
        }

        public void PageRight()
        {
        }

        public void MouseWheelLeft()
        {
        }

        public void MouseWheelRight()
        {
        }

        public void SetHorizontalOffset(double offset)
        {
        }

        public void SetVerticalOffset(double offset)
        {
            // Content that fits keeps offset 0; otherwise the offset is held between 0 and extent
            // height minus viewport height. For example, with extent 1000 and viewport 350, a
            // request of 800 becomes 650.
            if (offset < 0 || this.viewport.Height >= this.extent.Height)
            {
                offset = 0;
            }
            else if (offset + this.viewport.Height >= this.extent.Height)
            {
                offset = this.extent.Height - this.viewport.Height;
            }
            this.offset.Y = offset;
            if (this.ScrollOwner != null)
            {
                this.ScrollOwner.InvalidateScrollInfo();
            }
            // The transform moves the drawing at once; the new measure realizes the rows now in
            // view.
            this.trans.Y = -offset;
            this.InvalidateMeasure();
        }

        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            // Finds the visual among the realized children and scrolls its row into view; the
            // rectangle is returned as given.
            for (int i = 0; i < this.InternalChildren.Count; i++)
            {
                if (this.InternalChildren[i] == visual)
                {
                    this.MakeVisible(this.ItemContainerGenerator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0)));
                    break;
                }
            }
            return rectangle;
        }

        #endregion
    }
}
