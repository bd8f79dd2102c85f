using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1Input;

namespace HumiCalc
{
    /// <summary>
    /// Summary description for HumiFormItem.
    /// </summary>
    public class HumiFormItem
    {
        /// <summary>
        /// Static and shared by every item; UserWarningForm prints ExtrapolatedColor's name in its
        /// message.
        /// </summary>
        public static Color WarningColor = Color.Red;
        public static Color ExtrapolatedColor = Color.RoyalBlue;
        public static Color NormalColor = Color.Black;

        private C1NumericEdit m_valueField;
        private C1DropDownControl m_uncertaintyField;
        private ToolTip toolTip;

        private bool m_valueFieldValid;
        private bool m_uncertaintyFieldValid;
        private bool m_extrapolated;


        /// <summary>
        /// Constructor.
        /// </summary>
        public HumiFormItem(C1NumericEdit valueField, C1DropDownControl uncertaintyField)
        {
            m_valueField = valueField;
            m_uncertaintyField = uncertaintyField;

            // The uncertainty field shares the value field's label, so SetLabel and label colors
            // act on both.
            m_uncertaintyField.Label = m_valueField.Label;

            CreateToolTip();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public HumiFormItem(C1NumericEdit valueField, C1DropDownControl uncertaintyField, string label)
        {
            m_valueField = valueField;
            m_uncertaintyField = uncertaintyField;

            m_uncertaintyField.Label = m_valueField.Label;

            SetLabel(label);

            CreateToolTip();
        }


        #region Public Methods


        #region Tool Tips

        private void CreateToolTip()
        {
            toolTip = new ToolTip();

            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 100;
            toolTip.ReshowDelay = 0;
        }

        #endregion //Tool Tips


        #region Check Validity

        /// <summary>
        /// Method which checks to see if a value was successfully entered into the value field.
        /// </summary>
        public bool IsValueValid()
        {
            return m_valueFieldValid;
        }

        /// <summary>
        /// Method which checks to see if a value was successfully entered into the uncertainty field.
        /// </summary>
        public bool IsUncertaintyValid()
        {
            return m_uncertaintyFieldValid;
        }

        /// <summary>
        /// Method which returns true if the field has been extrapolated.
        /// </summary>
        public bool IsExtrapolated()
        {
            return m_extrapolated;
        }

        #endregion //Check Validity

        #region Set and Get Methods

        /// <summary>
        /// Sets the field's label.
        /// </summary>
        public void SetLabel(string label)
        {
            m_valueField.Label.Text = label;
        }

        /// <summary>
        /// Gets the field's label.
        /// </summary>
        public string GetLabel()
        {
            return m_valueField.Label.Text;
        }

        /// <summary>
        /// Gets the value that is inside of the value field, if that value is valid.
        /// </summary>
        public double GetValue()
        {
            double number = double.NaN;

            if (IsValueValid())
            {
                // Read only while the valid flag is set; when invalid the field holds null, so NaN
                // is returned instead of casting.
                number = (double)m_valueField.Value;
            }
            return number;
        }

        /// <summary>
        /// Sets the value into the value field. Value can be NaN to have no value.
        /// </summary>
        /// <param name="Value"></param>
        public void SetValue(double Value)
        {
            if (double.IsNaN(Value))
            {
                SetValueInvalid();
                return;
            }

            SetValueValid();

            m_valueField.Value = Value;

            // Pushes the new Value into the displayed text right away.
            m_valueField.ValidateText();
        }

        /// <summary>
        /// Gets the value that is inside of the uncertainty field, if that value is valid.
        /// </summary>
        public double GetUncertainty()
        {
            double number = double.NaN;

            if (IsUncertaintyValid())
            {
                number = (double)m_uncertaintyField.Value;
            }
            return number;
        }

        /// <summary>
        /// Sets the value into the uncertainty field. NaN or an invalid value field leaves it without a value.
        /// </summary>
        /// <param name="value"></param>
        public void SetUncertainty(double value)
        {
            // An uncertainty is only kept alongside a valid value; otherwise the field is cleared.
            if (double.IsNaN(value) || !IsValueValid())
            {
                SetUncertaintyInvalid();
                return;
            }

            // Must run before the Value assignment; it sets the flag only if the value field is
            // still valid.
            SetUncertaintyValid();

            m_uncertaintyField.Value = value;
            m_uncertaintyField.ValidateText();
        }

        #endregion //Set And Get

        #region Warning Handlers

        public void SetWarning(string warning)
        {
            m_valueField.Label.ForeColor = WarningColor;

            m_valueField.ForeColor = WarningColor;

            m_uncertaintyField.ForeColor = WarningColor;

            // The same text goes on the label and both fields, so hovering anywhere in the pair
            // shows it.
            toolTip.SetToolTip(m_valueField.Label, warning);
            toolTip.SetToolTip(m_valueField, warning);
            toolTip.SetToolTip(m_uncertaintyField, warning);
        }

        public void RemoveWarning()
        {
            m_valueField.Label.ForeColor = NormalColor;

            m_valueField.ForeColor = NormalColor;

            m_uncertaintyField.ForeColor = NormalColor;

            toolTip.SetToolTip(m_valueField.Label, "");
            toolTip.SetToolTip(m_valueField, "");
            toolTip.SetToolTip(m_uncertaintyField, "");
        }

        public void SetExtrapolatedWarning()
        {
            m_valueField.Label.ForeColor = ExtrapolatedColor;

            m_valueField.ForeColor = ExtrapolatedColor;

            m_uncertaintyField.ForeColor = ExtrapolatedColor;

            // Unlike SetWarning, the uncertainty field gets no tooltip here, but its color still
            // changes.
            toolTip.SetToolTip(m_valueField.Label, "Extrapolated Value");
            toolTip.SetToolTip(m_valueField, "Extrapolated Value");

            m_extrapolated = true;
        }

        public void RemoveExtrapolatedWarning()
        {
            // Resets colors even when a regular warning was active, so this also clears
            // SetWarning's colors (though not its uncertainty-field tooltip).
            m_valueField.Label.ForeColor = NormalColor;

            m_valueField.ForeColor = NormalColor;

            m_uncertaintyField.ForeColor = NormalColor;

            toolTip.SetToolTip(m_valueField.Label, "");
            toolTip.SetToolTip(m_valueField, "");

            m_extrapolated = false;
        }

        #endregion

        #region Show/Hide

        public void ShowWithUncertainty(int width)
        {
            m_valueField.Visible = true;

            m_valueField.Label.Visible = true;

            m_uncertaintyField.Visible = true;

            Size size = m_valueField.Size;
            size.Width = width;
            m_valueField.Size = size;
        }

        public void ShowWithoutUncertainty(int width)
        {
            m_valueField.Visible = true;

            m_valueField.Label.Visible = true;

            m_uncertaintyField.Visible = false;

            Size size = m_valueField.Size;
            size.Width = width;
            m_valueField.Size = size;
        }

        public void Hide()
        {
            // Hiding also clears the value and, with it, the uncertainty, so hidden items always
            // read as NaN.
            SetValueInvalid();

            m_valueField.Visible = false;

            m_valueField.Label.Visible = false;

            m_uncertaintyField.Visible = false;
        }

        #endregion //Show/Hide

        #endregion //Public Methods


        #region Private Methods

        /// <summary>
        /// Changes the appearance and status of the value field from an invalid state to a valid state.
        /// </summary>
        private void SetValueValid()
        {
            //Set Label Color.
            m_valueField.Label.Enabled = true;

            //Set Boolean.
            m_valueFieldValid = true;
        }

        /// <summary>
        /// Changes the appearance and status of the value field from a valid state to an invalid state.
        /// </summary>
        private void SetValueInvalid()
        {
            //Reset Value.
            m_valueField.Value = null;

            //Set Label Color.
            m_valueField.Label.Enabled = false;

            //Set Boolean.
            m_valueFieldValid = false;

            //It is not possible to have a valid uncertainty field when the value field is invalid.
            //Invalidate uncertainty field.
            SetUncertaintyInvalid();
        }

        /// <summary>
        /// Changes the appearance and status of the uncertainty field from a valid state to an invalid state.
        /// This may be called via a public method.
        /// </summary>
        public void SetUncertaintyInvalid()
        {
            //Reset Value.
            m_uncertaintyField.Value = null;

            //Set Boolean.
            m_uncertaintyFieldValid = false;
        }

        /// <summary>
        /// Changes the appearance and status of the uncertainty field from an invalid to a valid state.
        /// </summary>
        private void SetUncertaintyValid()
        {
            // Guard that preserves the same rule when this is called without a valid value.
            if (IsValueValid())
            {
                //Set Boolean.
                m_uncertaintyFieldValid = true;
            }
        }

        #endregion //Private Methods
    }
}
