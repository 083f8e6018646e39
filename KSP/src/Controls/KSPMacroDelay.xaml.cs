namespace KSP.Controls
{
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using SharedEnums;

/// <summary>
/// Interaction logic for KSPMacroDelay.xaml
/// </summary>
public partial class KSPMacroDelay : Window
{
    // event to capture entered value
    public delegate void EnterEventHandler ( object sender, Object Value ) ;
    /// <summary>
    /// Raised on OK with the stored field count, boxed as UInt32, whatever unit is selected. Pause
    /// also passes the last field count.
    /// </summary>
    public event EnterEventHandler Enter ;
    
    // event for cancel invoke
    public delegate void CancelEventHandler ( object sender ) ;
    public event CancelEventHandler Cancel ;
    
    #region delayType enum stuff

    // enumerated choices for radiobuttons settings
    public enum DelayUnit
    {
        Field,
        Frame,
        Second,
        Pause
    }

    #endregion delayType enum stuff

    #region members
    /// <summary>
    /// All delay state lives in fields. Frames and seconds are derived from it and from the integer
    /// value of frameRate, which the conversions below use as fields per second.
    /// </summary>
    private SharedEnums.eVideoFrameRate frameRate;
    private uint                        fields;
    private DelayUnit                   delayType;
    #endregion members



    #region constructor stuff



    public KSPMacroDelay( SharedEnums.eVideoFrameRate frameRate )
    {
        InitializeComponent ( ) ;
        fields                  = 0 ;
        this.frameRate = frameRate ;

    }
    #endregion



    #region public properties


    public UInt32 Fields
    {
        get 
        {
            return fields ;
        }
        set
        {
            fields = value ;
            // UpdateDisplay rewrites the textbox, and its TextChanged parses that text back into
            // fields in the current unit. In Frames mode an odd count therefore loses a field: 5
            // shows "2" and is stored back as 4.
            UpdateDisplay ( ) ;
        }

    }

    /// <summary>
    /// Integer division drops an odd trailing field: 7 fields read as 3 frames.
    /// </summary>
    public UInt32 Frames
    {
        get
        {
            // there are 2 fields per frame
            return fields / 2;
        }

    }

    /// <summary>
    /// returns selected delay unit type
    /// </summary>
    public DelayUnit DelayType
    {
        get { return delayType ; }
    }

    /// <summary>
    /// returns the delay time in seconds
    /// </summary>
    public float Seconds
    {
        get 
        {
            // The rate value is halved with integer division before dividing: with a value of 50,
            // 100 fields give 50 frames / 25 = 2 seconds. A value below 2 makes the divisor 0, so
            // the result is infinity or NaN rather than an exception.
            int framerate = ((int) frameRate) / 2 ;
            return ( (float) ( Frames ) / framerate ) ;
        }

    }
    #endregion public properties



    #region event handlers


    /// <summary>
    /// Occurs whenever an key is pressed
    /// </summary>
    /// <param name="e">event info</param>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        switch ( e.Key )
        {
            case Key.Return:
                this.buttonOkay_Click( buttonOkay, null ) ;
                break ;

            case Key.Escape:
                this.buttonCancel_Click( buttonCancel, null ) ;
                break ;
        }
    }

    /// <summary>
    /// applies delay value
    /// </summary>
    /// <param name="sender">object providing the event</param>
    /// <param name="e">event info</param>
    private void buttonOkay_Click ( object sender, RoutedEventArgs e )
    {
        float value ;
        // Unparsable text leaves the dialog open and raises nothing.
        if ( float.TryParse ( txtInput.Text, out value ) )
        {
            // update fields
            this.UpdateFields ( value ) ;

            // raise the event passing the value
            if ( Enter != null )
            {
                Enter ( this, fields ) ;
            }

            // Setting DialogResult throws InvalidOperationException unless the window was opened
            // with ShowDialog. Enter has already been raised by then.
            this.DialogResult = true ;
            this.Close ( ) ;
        }
    }

    /// <summary>
    /// cancels the delay dialog
    /// </summary>
    /// <param name="sender">object providing the event</param>
    /// <param name="e">event info</param>
    private void buttonCancel_Click ( object sender, RoutedEventArgs e )
    {
        if ( this.Cancel != null )
        {
            this.Cancel ( this ) ;
        }

        this.DialogResult = false ;
        this.Close ( ) ;
    }

    /// <summary>
    /// brings the window to top and selects the textbox input
    /// </summary>
    /// <param name="sender">object providing the event</param>
    /// <param name="e">event info</param>
    private void Window_Activated ( object sender, EventArgs e )
    {
        this.Topmost = true ;
        // Selecting the text lets the first keystroke replace the shown value.
        this.txtInput.Focus ( ) ;
        this.txtInput.SelectAll ( ) ;
    }

    /// <summary>
    /// closed the window
    /// </summary>
    /// <param name="sender">object providing the event</param>
    /// <param name="e">event info</param>
    private void Window_Closed ( object sender, EventArgs e )
    {
        this.Topmost = false ;
    }

    /// <summary>
    /// checked and changed for all radiobuttons, which enumerates type against current fields
    /// </summary>
    /// <param name="sender">object providing the event</param>
    /// <param name="e">event info</param>
    private void buttonDelay_Checked ( object sender, RoutedEventArgs e )
    {
        // Changing unit re-renders the stored field count in the new unit. The TextChanged that
        // follows stores the displayed, possibly truncated, value back into fields.
        UpdateDisplay ( ) ;
    }
    private void txtInput_TextChanged(object sender, TextChangedEventArgs e)
    {
        float value ;
        if ( float.TryParse ( this.txtInput.Text, out value ) )
        {
            // update fields
            this.UpdateFields ( value ) ;
        }
        
    }

    #endregion event handlers


    #region private methods
    /// <summary>
    /// updates text display with current fields and type
    /// </summary>
    private void UpdateDisplay ( )
    {
        // verify object is not null because of error with loading window (WPF?)
        #region Frames
        if ( buttonDelayFrames != null )
        {
            // The buttons are tested in this order, and the first checked one decides the
            // displayed unit.
            if ( this.buttonDelayFrames.IsChecked.Value == true )
            {
                this.txtInput.Text = ( fields / 2 ).ToString ( ) ;
                this.delayType = DelayUnit.Frame ;
                return ;
            }
        }
        #endregion Frames


        #region Fields
        if ( buttonDelayFields != null )
        {
            if ( this.buttonDelayFields.IsChecked.Value == true )
            {
                this.txtInput.Text = fields.ToString ( ) ;
                this.delayType = DelayUnit.Field ;
                return ;
            }
        }
        #endregion Fields


        #region Seconds
        if ( buttonDelaySeconds != null )
        {
            if ( this.buttonDelaySeconds.IsChecked.Value == true )
            {
                // Seconds are shown as fields divided by the full rate value: 100 fields at a
                // value of 50 show "2".
                this.txtInput.Text = ( (float) fields / ((int) frameRate) ).ToString ( ) ;
                this.delayType = DelayUnit.Second ;
                return ;
            }
        }
        #endregion Seconds


        #region File Pause
        if ( buttonDelayUserPause != null )
        {
            if ( this.buttonDelayUserPause.IsChecked.Value == true )
            {
                // Pause shows a fixed "1"; parsing it back leaves fields untouched.
                this.txtInput.Text = "1" ;
                this.delayType = DelayUnit.Pause ;
                return ;
            }
        }
        #endregion File Pause
    }

    /// <summary>
    /// updates fields to current display
    /// </summary>
    private void UpdateFields( float value )
    {

        #region Frames
        if ( buttonDelayFrames != null )
        {
            if ( this.buttonDelayFrames.IsChecked.Value == true )
            {
                // The cast truncates toward zero: 2.7 frames store 5 fields.
                this.fields = (UInt32) ( value * 2 ) ;
                this.delayType = DelayUnit.Frame ;
                return ;
            }
        }
        #endregion Frames


        #region Fields
        if ( buttonDelayFields != null )
        {
            if ( this.buttonDelayFields.IsChecked.Value == true )
            {
                fields = (UInt32) value ;
                this.delayType = DelayUnit.Field ;
                return ;
            }
        }
        #endregion Fields


        #region Seconds
        if ( buttonDelaySeconds != null )
        {
            if ( this.buttonDelaySeconds.IsChecked.Value == true )
            {
                // 0.5 seconds at a rate value of 50 store 25 fields; any fractional field is
                // dropped.
                this.fields = (UInt32) ( value * ((int) frameRate) ) ;
                this.delayType = DelayUnit.Second ;
                return ;
            }
        }
        #endregion Seconds


        #region File Pause
        if ( buttonDelayUserPause != null )
        {
            if ( this.buttonDelayUserPause.IsChecked.Value == true )
            {
                this.delayType = DelayUnit.Pause ;
                return ;
            }
        }
        #endregion File Pause
    }


    #endregion private methods


}
}
