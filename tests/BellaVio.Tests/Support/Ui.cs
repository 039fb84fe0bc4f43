using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BellaVio.Tests.Support
{
  /// <summary>
  /// Plays the user's part in the dialogs: runs one step a timer tick on the dialogs' thread, also
  /// while a modal dialog or message box that an earlier step opened is showing. A step returns
  /// false to be tried again on the next tick.
  /// </summary>
  internal sealed class Ui
  {
    private readonly Func<Ui, bool>[] m_Steps;
    private int m_Next;
    private int m_Ticks;
    private bool m_TimedOut;
    private Exception m_Failure;
    private string m_Top;

    /// <summary>
    /// The texts of the message boxes that were closed, in order
    /// </summary>
    internal readonly List<string> Messages = new List<string>();

    private Ui(Func<Ui, bool>[] steps)
    {
      m_Steps = steps;
    }

    /// <summary>
    /// Starts the timer, then the action that opens the dialog; gives back what was seen
    /// </summary>
    internal static Ui Run(Action open, params Func<Ui, bool>[] steps)
    {
      Ui ui = new Ui(steps);
      Host.Sta(() =>
      {
        using (Timer timer = new Timer { Interval = 100 })
        {
          timer.Tick += (sender, e) => ui.Tick();
          timer.Start();
          open();
          timer.Stop();
        }
      });
      if (ui.m_Failure != null)
      {
        throw new Exception(ui.m_Failure.Message, ui.m_Failure);
      }
      Assert(!ui.m_TimedOut, "A dialog was still open after thirty seconds at " + ui.m_Top);
      Assert(ui.m_Next == steps.Length, string.Format("Only {0} of {1} steps ran", ui.m_Next, steps.Length));
      return ui;
    }

    private void Tick()
    {
      if (++m_Ticks > 300)
      {
        // Thirty seconds: close everything so that the test ends and fails.
        m_TimedOut = true;
        m_Top = m_Top ?? string.Format("step {0}, {1}", m_Next, Application.OpenForms.Cast<Form>().LastOrDefault());
        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
        {
          form.Close();
        }
        return;
      }
      if (m_Next < m_Steps.Length)
      {
        int step = m_Next++;
        if (!m_Steps[step](this))
        {
          m_Next = step;
        }
      }
    }

    /// <summary>
    /// The form on top, when it is of that type
    /// </summary>
    internal static T Form<T>() where T : Form
    {
      return Application.OpenForms.Cast<Form>().LastOrDefault() as T;
    }

    /// <summary>
    /// A step: with the form of that type on top, do the action. It runs after the tick, since
    /// Mono fires no tick of a timer while its last tick runs, and the action may open a modal
    /// dialog that a later step must close.
    /// </summary>
    internal static Func<Ui, bool> On<T>(Action<T> action) where T : Form
    {
      return ui =>
      {
        T form = Form<T>();
        if (form == null)
        {
          return false;
        }
        form.BeginInvoke((Action)(() =>
        {
          try
          {
            action(form);
          }
          catch (Exception exc)
          {
            ui.m_Failure = ui.m_Failure ?? exc;
          }
        }));
        return true;
      };
    }

    /// <summary>
    /// A step: closes the open message box and keeps its text
    /// </summary>
    internal static bool CloseMessage(Ui ui)
    {
      Form box = Application.OpenForms.Cast<Form>().LastOrDefault();
      if (box == null || box.GetType().Name != "MessageBoxForm")
      {
        return false;
      }
      ui.Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
      box.Close();
      return true;
    }

    /// <summary>
    /// Clicks the button as a user would: on its tab page, which is brought to the front first
    /// </summary>
    internal static void Click(Form form, string name)
    {
      Button button = Control<Button>(form, name);
      for (Control parent = button.Parent; parent != null; parent = parent.Parent)
      {
        if (parent is TabPage page)
        {
          ((TabControl)page.Parent).SelectedTab = page;
        }
      }
      button.PerformClick();
    }

    internal static T Control<T>(object form, string name)
    {
      return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    private static void Assert(bool condition, string message)
    {
      if (!condition)
      {
        throw new Exception(message);
      }
    }
  }
}
