/*
 * A toggle button whose checked state opens a popup built from a control template. Other routes
 * close it again. The first PopupTemplate value is wrapped in a ContentControl inside a Popup
 * whose IsOpen is bound to IsChecked, so every close route only sets IsChecked to false. On each
 * layout pass the button looks up named parts that it has not yet found and wires their events
 * either to close the popup or to pause the auto-close timer. Two DispatcherTimers close the popup
 * and the button's own tool tip; Unloaded drops them and Loaded makes them again.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Threading;

namespace Seldelio.Common.WpfCustomControls
{
  public class StatusBarButton : ToggleButton
  {
    /// <summary>
    /// Read once by Initialize and copied into popup.Placement; OnPopupPlacementSet does nothing,
    /// so later changes do not reach the popup.
    /// </summary>
    public static readonly DependencyProperty PopupPlacementProperty =
       DependencyProperty.RegisterAttached("PopupPlacement",
       typeof(PlacementMode), typeof(StatusBarButton),
       new UIPropertyMetadata(PlacementMode.Top, OnPopupPlacementSet));

    /// <summary>
    /// Only the first value set starts Initialize, because OnPopupTemplateSet checks the
    /// initialized flag.
    /// </summary>
    public static readonly DependencyProperty PopupTemplateProperty =
       DependencyProperty.RegisterAttached("PopupTemplate",
       typeof(ControlTemplate), typeof(StatusBarButton),
       new UIPropertyMetadata(null, OnPopupTemplateSet));

    /// <summary>
    /// Also drives IsEnabled, so disabling the popup disables the whole button and unchecks it.
    /// </summary>
    public static readonly DependencyProperty PopupEnabledProperty =
       DependencyProperty.RegisterAttached("PopupEnabled",
       typeof(bool), typeof(StatusBarButton),
       new UIPropertyMetadata(true, OnPopupEnabledChanged));

    /// <summary>
    /// Only a change to true acts: it opens the button's own tool tip for 3 s while the popup is
    /// closed.
    /// </summary>
    public static readonly DependencyProperty ShowToolTipProperty =
       DependencyProperty.RegisterAttached("ShowToolTip",
       typeof(bool), typeof(StatusBarButton),
       new UIPropertyMetadata(false, OnShowToolTipChanged));

    /// <summary>
    /// Checked when the popup opens; Initialize also reads it once to decide whether the timer's
    /// Tick handler is attached.
    /// </summary>
    public static readonly DependencyProperty AutoCloseProperty =
       DependencyProperty.RegisterAttached("AutoClose",
       typeof(bool), typeof(StatusBarButton),
       new UIPropertyMetadata(true, OnAutoCloseChanged));

    /// <summary>
    /// Read by the list view and combo box selection handlers each time a selection changes.
    /// </summary>
    public static readonly DependencyProperty CloseOnSelectedItemChangedProperty =
       DependencyProperty.RegisterAttached("CloseOnSelectedItemChanged",
       typeof(bool), typeof(StatusBarButton),
       new UIPropertyMetadata(false, OnCloseOnSelectedItemChanged));

    /// <summary>
    /// Gets or sets whether the button automatically closes the pop-up
    /// when the mouse cursor is no longer over the button or pop-up.
    /// </summary>
    public bool AutoClose
    {
      get { return (bool)GetValue(AutoCloseProperty); }
      set { SetValue(AutoCloseProperty, value); }
    }

    /// <summary>
    /// Gets or sets whether the button automatically closes the pop-up
    /// when the pop-ups SelectedItem changes in the Template
    /// </summary>
    public bool CloseOnSelectedItemChanged
    {
      get { return (bool)GetValue(CloseOnSelectedItemChangedProperty); }
      set { SetValue(CloseOnSelectedItemChangedProperty, value); }
    }

    /// <summary>
    /// Gets or sets whether the built-in pop-up can be opened.
    /// </summary>
    public bool PopupEnabled
    {
      get { return (bool)GetValue(PopupEnabledProperty); }
      set { SetValue(PopupEnabledProperty, value); }
    }

    /// <summary>
    /// Gets or sets the placement of the built-in pop-up.
    /// </summary>
    public PlacementMode PopupPlacement
    {
      get { return (PlacementMode)GetValue(PopupPlacementProperty); }
      set { SetValue(PopupPlacementProperty, value); }
    }

    /// <summary>
    /// Gets or sets the control template of the built-in pop-up.
    /// </summary>
    public ControlTemplate PopupTemplate
    {
      get { return (ControlTemplate)GetValue(PopupTemplateProperty); }
      set { SetValue(PopupTemplateProperty, value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the built-in tool tip is shown.
    /// </summary>
    public bool ShowToolTip
    {
      get { return (bool)GetValue(ShowToolTipProperty); }
      set { SetValue(ShowToolTipProperty, value); }
    }

    /// <summary>
    /// Auto-close timer. Initialize sets it to 3 s, but every opening resets it to 5 s. It is
    /// stopped and set to null on Unloaded, and made again on Loaded.
    /// </summary>
    DispatcherTimer autoCloseTimer = new DispatcherTimer();
    /// <summary>
    /// Closes the button's own tool tip. SetupToolTip and OnShowToolTipChanged give it a 3 s
    /// interval.
    /// </summary>
    DispatcherTimer toolTipTimer = new DispatcherTimer();
    /// <summary>
    /// Hosts the wrapped popup template; its IsOpen follows IsChecked once Initialize has run.
    /// </summary>
    Popup popup = new Popup();
    /// <summary>
    /// A tool tip separate from ToolTipService, whose content is copied from the ToolTip property
    /// by SetupToolTip.
    /// </summary>
    ToolTip toolTip = new ToolTip();
    /// <summary>
    /// Set only when Initialize completes, so an exception inside it leaves this false and a later
    /// PopupTemplate change tries again.
    /// </summary>
    bool initialized = false;
    /// <summary>
    /// Cleared by Loaded when it makes a new toolTipTimer, so that SetupToolTip attaches Tick to
    /// the new timer.
    /// </summary>
    bool toolTipSetup = false;
    /// <summary>
    /// Captured before any mouse handler runs, so MouseLeave can restore the cursor after
    /// MouseEnter swaps in the hand.
    /// </summary>
    private Cursor originalCursor;
    private ContentControl contentControl;
    private ToggleButton togglePinBtn;
    /// <summary>
    /// Becomes true once a close or OK button is found in the popup; until then every layout pass
    /// searches the popup parts again.
    /// </summary>
    private bool eventsSet;
    /// <summary>
    /// Stays false until GetTemplateChild returns the pin button, and is reset on Unloaded.
    /// </summary>
    private bool togglePinBtnFound;
    private ListView listView;
    private ComboBox comboBox;

    public StatusBarButton()
    {
      originalCursor = this.Cursor;
      // Starts unchecked, so the bound popup is closed when it is created.
      IsChecked = false;

      this.MouseEnter += new MouseEventHandler(StatusBarButton_MouseEnter);
      this.MouseLeave += new MouseEventHandler(StatusBarButton_MouseLeave);
      this.DefaultStyleKey = typeof(StatusBarButton);
      this.LayoutUpdated += new EventHandler(StatusBarButton_LayoutUpdated);
      this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(StatusBarButton_IsVisibleChanged);
      this.Unloaded += new System.Windows.RoutedEventHandler(StatusBarButton_Unloaded);
      this.Loaded += new System.Windows.RoutedEventHandler(StatusBarButton_Loaded);
    }

    void StatusBarButton_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      // Gives a control that is loaded again the timers that Unloaded dropped, set up as Initialize
      // and SetupToolTip set them up.
      if (autoCloseTimer == null)
      {
        autoCloseTimer = new DispatcherTimer();
        if (initialized && AutoClose)
        {
          autoCloseTimer.Interval = new TimeSpan(0, 0, 3);
          autoCloseTimer.Tick += new EventHandler(autoCloseTimer_Tick);
        }
      }

      if (toolTipTimer == null)
      {
        toolTipTimer = new DispatcherTimer();
        toolTipSetup = false;
      }
    }

    /// <summary>
    /// Stops both timers and releases them, and unhooks the pin button. Loaded makes the timers
    /// again.
    /// </summary>
    void StatusBarButton_Unloaded(object sender, System.Windows.RoutedEventArgs e)
    {
      if (autoCloseTimer != null)
      {
        // Removal works with a new delegate because delegates to the same method on the same
        // instance compare equal.
        autoCloseTimer.Tick -= new EventHandler(autoCloseTimer_Tick);
        autoCloseTimer.Stop();
        autoCloseTimer = null;
      }

      if (toolTipTimer != null)
      {
        toolTipTimer.Tick -= new EventHandler(toolTipTimer_Tick);
        toolTipTimer.Stop();
        toolTipTimer = null;
      }

      if (togglePinBtn != null)
      {
        togglePinBtn.Click -= new System.Windows.RoutedEventHandler(togglePinBtn_Click);
        // Marks the pin button as not found, so that the next layout pass looks it up again and
        // re-attaches Click.
        togglePinBtnFound = false;
      }
    }

    void StatusBarButton_MouseLeave(object sender, MouseEventArgs e)
    {
      this.Cursor = originalCursor;
    }

    /// <summary>
    /// Shows the hand cursor while the pointer is over the button, and MouseLeave restores the
    /// saved cursor.
    /// </summary>
    void StatusBarButton_MouseEnter(object sender, MouseEventArgs e)
    {
      this.Cursor = Cursors.Hand;
    }

    /// <summary>
    /// Does the lazy wiring that needs templates to exist, so it runs on every layout pass until
    /// each flag says its part is done.
    /// </summary>
    void StatusBarButton_LayoutUpdated(object sender, EventArgs e)
    {
      if (!eventsSet)
      {
        // contentControl is non-null only after Initialize, so the popup parts are not searched
        // until a PopupTemplate is set.
        if (contentControl != null)
        {
          this.FindCloseButton(this.PopupTemplate, contentControl);
          this.FindOkButton(this.PopupTemplate, contentControl);
          this.FindListView(this.PopupTemplate, contentControl);
          this.FindComboBox(this.PopupTemplate, contentControl);
        }
      }

      if (!toolTipSetup)
      {
        SetupToolTip();
      }

      if (!togglePinBtnFound)
      {
        FindToggleButton();
      }

      // Moving the offset by one and back makes the Popup recompute its position, so it follows
      // the button when the layout moves it.
      double v = popup.HorizontalOffset;
      popup.HorizontalOffset = v + 1;
      popup.HorizontalOffset = v;
    }

    /// <summary>
    /// Runs once, and once more after each reload. If ToolTip is still null on the first layout
    /// pass, the own tool tip is never set up; toolTipTimer still closes it after 3 s.
    /// </summary>
    private void SetupToolTip()
    {
      // Attached on every run; runs happen only once per timer, since Loaded clears toolTipSetup
      // only when it makes a new timer.
      toolTipTimer.Tick += new EventHandler(toolTipTimer_Tick);
      if (this.ToolTip != null)
      {
        ToolTipService.SetPlacement(this, PlacementMode.Top);
        toolTipTimer.Interval = new TimeSpan(0, 0, 3);
        toolTip.Content = this.ToolTip;
        toolTip.Placement = PlacementMode.Top;
        toolTip.PlacementTarget = this;
        toolTip.IsOpen = false;
        toolTip.StaysOpen = false;
      }

      toolTipSetup = true;
    }

    private static void OnAutoCloseChanged(object sender, DependencyPropertyChangedEventArgs e)
    {

    }

    private static void OnCloseOnSelectedItemChanged(object sender, DependencyPropertyChangedEventArgs e)
    {

    }

    /// <summary>
    /// Mirrors PopupEnabled into IsEnabled.
    /// </summary>
    private static void OnPopupEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      StatusBarButton button = sender as StatusBarButton;
      button.IsEnabled = (bool)e.NewValue;

      // reset the status when the button is disabled
      if (!(bool)e.NewValue)
      {
        // Unchecking closes the popup through the IsOpen binding.
        button.IsChecked = false;
      }
    }

    private static void OnPopupPlacementSet(object sender, DependencyPropertyChangedEventArgs e)
    {

    }

    /// <summary>
    /// The template is handed to Initialize only while the button is not yet initialized, so only
    /// the first successful template is used.
    /// </summary>
    private static void OnPopupTemplateSet(object sender, DependencyPropertyChangedEventArgs e)
    {
      StatusBarButton button = sender as StatusBarButton;
      if (!button.initialized)
        button.Initialize(e.NewValue as ControlTemplate);
    }

    private static void OnShowToolTipChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      StatusBarButton button = sender as StatusBarButton;
      if (button.ShowToolTip)
      {
        // The cast assumes IsChecked is true or false. The tool tip shows only while the popup is
        // closed, and only if the timer exists, so that it can be closed again.
        if (button.toolTip != null && !(bool)button.IsChecked)
        {
          if (button.toolTipTimer != null)
          {
            button.toolTipTimer.Interval = new TimeSpan(0, 0, 3);
            button.toolTip.IsOpen = true;
            button.toolTipTimer.Start();
          }
        }
      }
    }

    /// <summary>
    /// Subscribes to the check events, sets up the auto-close timer if AutoClose is true now, and
    /// builds the popup around the template. Any exception is swallowed and leaves initialized
    /// false.
    /// </summary>
    private void Initialize(ControlTemplate controlTemplate)
    {
      try
      {
        Checked += new RoutedEventHandler(StatusBarButton_Checked);
        Unchecked += new RoutedEventHandler(StatusBarButton_Unchecked);
        this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(StatusBarButton_IsVisibleChanged);

        if (AutoClose)
        {
          autoCloseTimer.Interval = new TimeSpan(0, 0, 3);
          autoCloseTimer.Tick += new EventHandler(autoCloseTimer_Tick);
        }

        contentControl = new ContentControl();
        contentControl.Template = controlTemplate;
        popup.Child = contentControl;
        popup.Placement = PopupPlacement;
        popup.PlacementTarget = this;
        // Binding IsOpen to IsChecked means that checking the button opens the popup and every
        // route that sets IsChecked to false closes it.
        popup.SetBinding(Popup.IsOpenProperty, new
           System.Windows.Data.Binding("IsChecked") { Source = this });
        initialized = true;
      }
      catch
      {
      }
    }

    void FindToggleButton()
    {
      // Searches the button's own template, not the popup's. It returns null until that template
      // is applied, so LayoutUpdated keeps calling this until the pin button is found.
      togglePinBtn = this.GetTemplateChild("PART_PinToggleButton") as ToggleButton;
      if (togglePinBtn != null)
      {
        togglePinBtn.Click += new System.Windows.RoutedEventHandler(togglePinBtn_Click);
        togglePinBtnFound = true;
      }
    }

    /// <summary>
    /// Turns the standard tool tip back on and unpins, so the next opening starts unpinned.
    /// </summary>
    private void StatusBarButton_Unchecked(object sender, RoutedEventArgs e)
    {
      ToolTipService.SetIsEnabled(this, true);
      ResetToggleBtn();
    }

    void toolTipTimer_Tick(object sender, EventArgs e)
    {
      toolTip.IsOpen = false;
    }

    /// <summary>
    /// Disables the standard tool tip while the popup is open. With AutoClose, the timer starts
    /// counting from the moment of opening.
    /// </summary>
    private void StatusBarButton_Checked(object sender, RoutedEventArgs e)
    {
      ToolTipService.SetIsEnabled(this, false);

      if (AutoClose)
      {
        autoCloseTimer.Interval = new TimeSpan(0, 0, 5);
        autoCloseTimer.Start();
      }
    }

    /// <summary>
    /// Hiding the button also unchecks it, which closes the popup and turns the standard tool tip
    /// back on.
    /// </summary>
    void StatusBarButton_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (!this.IsVisible)
      {
        ToolTipService.SetIsEnabled(this, true);
        IsChecked = false;
      }
    }

    /// <summary>
    /// Finding the close button sets eventsSet, which ends the popup part search in LayoutUpdated.
    /// </summary>
    private void FindCloseButton(ControlTemplate controlTemplate, ContentControl parent)
    {
      if (controlTemplate != null)
      {
        // FindName looks the name up inside the template instance applied to parent.
        Button button = controlTemplate.FindName("PART_BtnClose", parent) as Button;

        if (button != null)
        {
          button.Click += new RoutedEventHandler(closeBtn_Click);
          eventsSet = true;
        }
      }
    }

    /// <summary>
    /// Keeps the found list view in a field. A selection change then closes the popup if
    /// CloseOnSelectedItemChanged is set.
    /// </summary>
    private void FindListView(ControlTemplate controlTemplate, ContentControl parent)
    {
      if (controlTemplate != null)
      {
        listView = controlTemplate.FindName("PART_ListView", parent) as ListView;

        if (listView != null)
        {
          // The parts are searched again on each layout pass until a close or OK button is
          // found, so the handler is removed first to stay attached once.
          listView.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(listView_SelectionChanged);
          listView.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(listView_SelectionChanged);
        }
      }
    }

    /// <summary>
    /// Same wiring as FindListView, for a combo box named PART_ComboBox.
    /// </summary>
    private void FindComboBox(ControlTemplate controlTemplate, ContentControl parent)
    {
      if (controlTemplate != null)
      {
        comboBox = controlTemplate.FindName("PART_ComboBox", parent) as ComboBox;

        if (comboBox != null)
        {
          // Removed first for the same reason as in FindListView.
          comboBox.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(comboBox_SelectionChanged);
          comboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(comboBox_SelectionChanged);
        }
      }
    }

    private void comboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      ComboBox combo = sender as ComboBox;

      // Closes only while the drop-down is open, so only a choice made in the open list closes the
      // popup. A change made while the list is closed leaves it open.
      if (combo.IsDropDownOpen && CloseOnSelectedItemChanged)
      {
        ToolTipService.SetIsEnabled(this, true);
        this.IsChecked = false;

        ResetToggleBtn();
      }
    }

    /// <summary>
    /// Unlike the combo box, any selection change in the list view closes the popup when
    /// CloseOnSelectedItemChanged is true.
    /// </summary>
    private void listView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      if (CloseOnSelectedItemChanged)
      {
        ToolTipService.SetIsEnabled(this, true);
        this.IsChecked = false;

        ResetToggleBtn();
      }
    }


    /// <summary>
    /// Like FindCloseButton: finding PART_BtnOK also sets eventsSet, so finding either button stops
    /// the search.
    /// </summary>
    private void FindOkButton(ControlTemplate controlTemplate, ContentControl parent)
    {
      if (controlTemplate != null)
      {
        Button button = controlTemplate.FindName("PART_BtnOK", parent) as Button;

        if (button != null)
        {
          button.Click += new RoutedEventHandler(okBtn_Click);
          eventsSet = true;
        }
      }
    } 

    /// <summary>
    /// Closes the popup, turning the standard tool tip back on and unpinning.
    /// </summary>
    private void okBtn_Click(object sender, RoutedEventArgs e)
    {
      ToolTipService.SetIsEnabled(this, true);
      IsChecked = false;
      ResetToggleBtn();
    }

    /// <summary>
    /// Pinning stops the auto-close timer, and unpinning starts it again with a fresh countdown.
    /// Nothing happens when AutoClose is false or the pin state is indeterminate.
    /// </summary>
    private void togglePinBtn_Click(object sender, RoutedEventArgs e)
    {
      if (togglePinBtn.IsChecked != null && AutoClose)
      {
        if ((bool)togglePinBtn.IsChecked)
        {
          autoCloseTimer.Stop();
        }
        else
        {
          autoCloseTimer.Start();
        }
      }
    }

    /// <summary>
    /// Closes the popup when the auto-close interval passes, with the same steps as the close and
    /// OK buttons.
    /// </summary>
    private void autoCloseTimer_Tick(object sender, EventArgs e)
    {
      ToolTipService.SetIsEnabled(this, true);
      IsChecked = false;     
      ResetToggleBtn();
    }

    private void closeBtn_Click(object sender, RoutedEventArgs e)
    {
      ToolTipService.SetIsEnabled(this, true);
      IsChecked = false;      
      ResetToggleBtn();
    }

    /// <summary>
    /// Unpins so that a pinned state does not carry over into the next opening; nothing happens
    /// when no pin button was found.
    /// </summary>
    private void ResetToggleBtn()
    {
      if (togglePinBtn != null)
      {
        togglePinBtn.IsChecked = false;
      }
    }
  }
}
