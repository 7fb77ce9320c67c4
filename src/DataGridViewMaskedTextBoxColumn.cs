using System;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// A text column whose cells are edited through a MaskedTextBox with the column's Mask.
	/// </summary>
	public class DataGridViewMaskedTextBoxColumn : DataGridViewColumn
	{
		public DataGridViewMaskedTextBoxColumn()
			: base(new DataGridViewMaskedTextBoxCell())
		{
		}

		public string Mask { get; set; }

		public override object Clone()
		{
			DataGridViewMaskedTextBoxColumn column = (DataGridViewMaskedTextBoxColumn)base.Clone();
			column.Mask = Mask;
			return column;
		}
	}

	public class DataGridViewMaskedTextBoxCell : DataGridViewTextBoxCell
	{
		// The text of the edit whose editing control was last taken away.
		string detachedText;

		public override Type EditType
		{
			get { return typeof(DataGridViewMaskedTextBoxEditingControl); }
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Mono's text box cell puts its own text box in place of the editing control, so there
			// only the plain cell's setup, which checks the control, runs.
			if (Type.GetType("Mono.Runtime") == null)
				base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			DataGridViewMaskedTextBoxEditingControl control = (DataGridViewMaskedTextBoxEditingControl)DataGridView.EditingControl;
			control.EditingControlDataGridView = DataGridView;
			DataGridViewMaskedTextBoxColumn column = OwningColumn as DataGridViewMaskedTextBoxColumn;
			control.Mask = column == null || column.Mask == null ? "" : column.Mask;
			control.Text = initialFormattedValue == null ? "" : initialFormattedValue.ToString();
			detachedText = null;
		}

		public override void DetachEditingControl()
		{
			Control control = DataGridView == null ? null : DataGridView.EditingControl;
			detachedText = control == null ? null : control.Text;
			base.DetachEditingControl();
		}

		/// <summary>
		/// Mono still commits an edit that a CellValidating handler has cancelled with CancelEdit,
		/// which takes the editing control away first; that edit's text is not set. (Setting a
		/// value that the cell already holds changes nothing either way.)
		/// </summary>
		protected override bool SetValue(int rowIndex, object value)
		{
			bool cancelled = detachedText != null && value != null && value.ToString() == detachedText;
			detachedText = null;
			return !cancelled && base.SetValue(rowIndex, value);
		}
	}

	public class DataGridViewMaskedTextBoxEditingControl : MaskedTextBox, IDataGridViewEditingControl
	{
		bool valueChanged;

		public DataGridView EditingControlDataGridView { get; set; }

		public object EditingControlFormattedValue
		{
			get { return Text; }
			set { Text = value == null ? "" : value.ToString(); }
		}

		public int EditingControlRowIndex { get; set; }

		public bool EditingControlValueChanged
		{
			get { return valueChanged; }
			set { valueChanged = value; }
		}

		public Cursor EditingPanelCursor
		{
			get { return base.Cursor; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
			ForeColor = dataGridViewCellStyle.ForeColor;
			BackColor = dataGridViewCellStyle.BackColor;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.Delete:
					return true;
				default:
					return !dataGridViewWantsInputKey;
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
			if (selectAll)
				SelectAll();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			valueChanged = true;
			if (EditingControlDataGridView != null)
				EditingControlDataGridView.NotifyCurrentCellDirty(true);
		}
	}
}
