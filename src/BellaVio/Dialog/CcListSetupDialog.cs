using System;
using System.Collections.Generic;
using System.Windows.Forms;

// ReSharper disable LocalizableElement

namespace BellaVio.Dialog
{
  /// <summary>
  /// Cc list dialog window form: one row an address and its display name
  /// </summary>
  public partial class CcListSetupDialog : Form
  {
    private SortedList<string, string> m_Cc;

    /// <summary>
    /// The Cc list, address to display name. The setter takes a copy into the grid; OK replaces
    /// it with the rows of the grid.
    /// </summary>
    internal SortedList<string, string> Cc
    {
      get { return m_Cc; }
      set
      {
        m_Cc = new SortedList<string, string>(value);
        gridCc.Rows.Clear();
        foreach (KeyValuePair<string, string> recipient in m_Cc)
        {
          gridCc.Rows.Add(recipient.Key, recipient.Value);
        }
      }
    }

    internal CcListSetupDialog(GALRANIA.Common.Kofax.KfxIndexField[] fields)
    {
      InitializeComponent();
      BackColor = GALRANIA.Common.Utilities.BackgroundColor;

      // The combo holds the field objects and shows their names.
      lstIndexField.Items.AddRange(fields);
      if (0 < lstIndexField.Items.Count)
      {
        lstIndexField.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Adds the chosen index field as the key "{@Name}": the export takes the Cc addresses from
    /// that field's value.
    /// </summary>
    private void btnAddIndexField_Click(object sender, EventArgs e)
    {
      var field = lstIndexField.SelectedItem as GALRANIA.Common.Kofax.KfxIndexField;
      if (null != field)
      {
        gridCc.Rows.Add(string.Format("{{@{0}}}", field.Name), string.Empty);
      }
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
      if (null != gridCc.CurrentRow && !gridCc.CurrentRow.IsNewRow)
      {
        gridCc.Rows.Remove(gridCc.CurrentRow);
      }
    }

    /// <summary>
    /// Rebuilds the list from the grid. Rows without an address are left out, and a repeated
    /// address keeps the name of its last row.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      gridCc.EndEdit();

      var cc = new SortedList<string, string>();
      foreach (DataGridViewRow row in gridCc.Rows)
      {
        if (row.IsNewRow)
        {
          continue;
        }

        var address = Convert.ToString(row.Cells[colAddress.Index].Value).Trim();
        if (0 < address.Length)
        {
          cc[address] = Convert.ToString(row.Cells[colName.Index].Value).Trim();
        }
      }

      m_Cc = cc;
    }
  }
}
