#region Using

using System;
using System.Windows.Forms;
using Torderel.Framework;
using Torderel.Framework.EventModel;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;

#endregion Using

namespace Torderel.SolvaVel.Presentation
{
  #region FormProviderImpl

  /// <summary>
  /// Implementation class for form provider functions
  /// </summary>
  [Service(typeof(IFormProvider))]
  [Torderel.Framework.Diagnostics.UsedImplicitly()]
  public sealed class FormProvider : IFormProvider
  {
    #region NativeWindowWrapper

    /// <summary>
    /// <see cref="IWin32Window"/> implementation with provided handle only.
    /// </summary>
    private sealed class NativeWindowWrapper : IWin32Window
    {
      #region IWin32Window

      public IntPtr Handle { get; }

      /// <summary>
      /// The handle arrives as a signed int, so negative values are valid and are passed to IntPtr
      /// unchanged.
      /// </summary>
      internal NativeWindowWrapper(int hwnd)
      {
        //because handlevalues can be sometimes negative
        Handle = new IntPtr(hwnd);
      }

      #endregion IWin32Window
    }

    #endregion NativeWindowWrapper

    #region ModelessForm

    /// <summary>
    /// Implementation of the IWaitModelessForm interface
    /// </summary>
    private sealed class ModelessForm : IWaitModelessForm, IDisposable
    {
      #region IBaseForms

      #region Event DialogClosed

      /// <summary>
      /// Form was closed event
      /// </summary>
      public event EventHandler<DataEventArgs<bool>> DialogClosed;

      #endregion Event DialogClosed

      #region Property Result

      /// <summary>
      /// contains the result of the modelless dialog
      /// </summary>
      private bool Result { get; set; }

      #endregion Property Result

      #region Methods

      #region Method Show

      /// <summary>
      /// shows a SmartPart and a mainHandler
      /// </summary>
      /// <param name="smartpart">The SmartPart to show</param>
      /// <param name="hwnd">Mainhandler</param>
      public void Show(ISmartPart smartpart, int hwnd)
      {
        form = ((IWindow)smartpart).PlatformObject as Form;
        if (form == null)
        {
          // A SmartPart whose platform object is not a Form is not shown, and DialogClosed is then
          // never raised.
          return;
        }
        form.FormClosed += FormFormClosed;
        // Reset so a reused form does not report an earlier OK if it is closed without setting a
        // new result.
        form.DialogResult = DialogResult.None;
        // The native handle only sets the owner, so the form stays above that window; Show returns
        // at once without waiting. Without a window (handle 0) the form has no owner.
        form.Show(hwnd == 0 ? null : new NativeWindowWrapper(hwnd));
      }

      #endregion Method Show

      #endregion Methods

      #endregion IBaseForms

      /// <summary>
      /// Destructor of the class
      /// </summary>
      ~ModelessForm()
      {
        // Passing false skips unsubscribing, since the form may already be finalized.
        Dispose(false);
      }

      #region Properties

      private Form form;

      #endregion Properties

      #region Events

      #region Method FormFormClosed

      /// <summary>
      /// called when the form was closed; raises DialogClosed with the result
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The e.</param>
      private void FormFormClosed(object sender, FormClosedEventArgs e)
      {
        // Only an OK result counts as confirmed; Cancel, None or closing through the window's
        // close box all report false.
        Result = form.DialogResult == DialogResult.OK;
        // The handler list is copied first so a subscriber removed during the call cannot null it
        // between the check and the invocation.
        var hd = DialogClosed;
        hd?.Invoke(this, new DataEventArgs<bool>(Result));
        // Disposing here detaches from FormClosed, so each ModelessForm reports at most one close
        // and can be dropped afterwards.
        Dispose();
      }

      #endregion Method FormFormClosed

      #endregion Events
      #region IDisposable

      /// <summary>
      /// Disposes the Object
      /// </summary>
      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Disposes all allocated resources
      /// </summary>
      /// <param name="b">true if called from Dispose</param>
      private void Dispose(bool b)
      {
        // The handler is only detached on explicit disposal; the finalizer path does nothing.
        if (b && form != null)
        {
          form.FormClosed -= FormFormClosed;
        }
      }

      #endregion IDisposable
    }

    #endregion ModelessForm

    #region IFormProvider

    #region Method CreaterProgressForm

    /// <summary>
    /// Creates a progressbar
    /// </summary>
    /// <param name="workItem">The workitem to create it in</param>
    public void CreaterProgressForm(UIWorkItem workItem)
    {
      workItem.Items.AddNew<ProgressView>("ProgressForm");
    }

    #endregion Method CreaterProgressForm

    #region Method DoEvents

    /// <summary>
    /// Reads Windows Messages and processes them
    /// </summary>
    public void DoEvents()
    {
      Application.DoEvents();
    }

    #endregion Method DoEvents

    #region Method CreateModelessForm

    /// <summary>
    /// Creates a new modeless form wrapper
    /// </summary>
    /// <returns>The interfacepointer to the form</returns>
    public IWaitModelessForm CreateModelessForm()
    {
      return new ModelessForm();
    }

    #endregion Method CreateModelessForm

    #region Method ShowHelp

    /// <summary>
    /// Shows the help for the specified id
    /// </summary>
    /// <param name="id">The id.</param>
    /// <param name="file">The file.</param>
    public void ShowHelp(int id, string file)
    {
      // A null parent makes the help window unowned; the id is passed as the topic-id string.
      Help.ShowHelp(null, file, HelpNavigator.TopicId, id.ToString());
    }

    #endregion Method ShowHelp

    #region Method ShowDialog

    /// <summary>
    /// Shows a dialogform and returns the result
    /// </summary>
    /// <param name="dialog">Windows dialog to be shown</param>
    /// <param name="workItem">The workItem this should be shown in</param>
    public bool ShowDialog(object dialog, UIWorkItem workItem)
    {
      // A dialog that is not a Form is not shown and counts as not confirmed.
      return (dialog as Form)?.ShowDialog() == DialogResult.OK;
    }

    public bool ShowDialog(object dialog, object mainControl, UIWorkItem workitem)
    {
      var form = dialog as Form;
      var control = mainControl as Control;
      // Both must have the expected types; otherwise nothing is shown and false is returned.
      if (form != null && control != null)
      {
        // The control is added before showing so it is part of the form when the modal loop
        // starts.
        form.Controls.Add(control);
        return form.ShowDialog() == DialogResult.OK;
      }
      return false;
    }

    #endregion Method ShowDialog

    #endregion IFormProvider
  }

  #endregion FormProviderImpl
}
