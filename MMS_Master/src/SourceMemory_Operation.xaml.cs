/*
 * Shows a small dialog offering learn, delete or cancel for the source memory of one keyer on one
 * ME, chosen by the indices passed to the constructor. Each constructor places the dialog over the
 * main window, and every time it becomes visible it is resized and moved again relative to the
 * main window. Learn calls the keyer's LearnSrcMemory and then closes. Delete closes first and
 * then opens SourceMemory_Delete modally with the same indices.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MMS_Master.CustomControls;
using LogNut;
using System.ComponentModel;

namespace MMS_Master
{
    #region SourceMemory_Operation_Window

    public partial class SourceMemory_Operation : Window
    {
        /// <summary>
        /// These index SystemResources.Frame.ME and that ME's Keyers; the parameterless constructor
        /// leaves both at 0.
        /// </summary>
        private int meIndex, keyerIndex;

        public SourceMemory_Operation()
        {
            try
            {
                InitializeComponent();

                // Skipped in the designer, so the main window's geometry is read only at run time.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    Top = Application.Current.MainWindow.Top + (Application.Current.MainWindow.Height / 2 - this.Height / 2);
                    Left = Application.Current.MainWindow.Left + (Application.Current.MainWindow.Width / 2 - this.Width / 2) + 100;
                    this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(OnIsVisibleChanged);
                }

            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        public SourceMemory_Operation(int me, int key)
        {
            try
            {
                InitializeComponent();

                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    Top = Application.Current.MainWindow.Top + (Application.Current.MainWindow.Height / 2 - this.Height / 2);
                    Left = Application.Current.MainWindow.Left + (Application.Current.MainWindow.Width / 2 - this.Width / 2);
                    this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(OnIsVisibleChanged);
                }
                meIndex = me;
                keyerIndex = key;
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }
        #region Window Events

        /// <summary>
        /// Only showing triggers this, and it overrides the constructor's placement. With the main
        /// window at Left 0 and Width 1000, the dialog becomes 350 wide, the centred left is 500 -
        /// 175 = 325, and Left becomes 325 + 325 / 2.5 = 455.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool visible = Convert.ToBoolean(e.NewValue);
                if (visible)
                {
                    this.Width = Application.Current.MainWindow.Width * .35;
                    this.Height = Application.Current.MainWindow.Height * .25;
                    Top = Application.Current.MainWindow.Top + (Application.Current.MainWindow.Height / 2 - this.Height / 2);
                    double tempLeft = Application.Current.MainWindow.Left + (Application.Current.MainWindow.Width / 2 - this.Width / 2);
                    Left = tempLeft + ((tempLeft) / 2.5);
                }
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        #endregion

        #region Button Events

        /// <summary>
        /// If LearnSrcMemory throws, Close is skipped and a message box shows the error, leaving
        /// the dialog open.
        /// </summary>
        private void OnLearnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SystemResources.Frame.ME[meIndex].Keyers[keyerIndex].LearnSrcMemory();
                Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.GetType().ToString() + " in OnLearnClick: " + exc.Message);
            }
        }

        /// <summary>
        /// This dialog closes before the delete dialog opens, so the two are never shown together;
        /// the delete dialog is modal and owned by the main window.
        /// </summary>
        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
                SourceMemory_Delete smde = new SourceMemory_Delete(meIndex, keyerIndex);
                smde.Owner = Application.Current.MainWindow;
                smde.ShowDialog();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.GetType().ToString() + " in ExitConfirm.OnRestartClick: " + exc.Message);
            }
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }
        #endregion

    }

    #endregion SourceMemory_Operation_Window
}
