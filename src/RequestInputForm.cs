/*
 * Shows a modal dialog that asks for one number of a chosen kind, pre-filled with the caller's
 * value unless it is NaN. The constructor sets the caption and prompt for the request type. OK
 * stores the edit box value and marks the entry accepted, while Cancel stores NaN. Saturator
 * efficiency is shown as a percent: the constructor multiplies it by 100, the format and parse
 * handlers add and strip "%", and GetUserEntry divides by 100 again. Callers read UserAccepted and
 * GetUserEntry after the dialog closes.
 */
namespace HumiCalc
{
	#region Using Directives
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using C1.Win.C1Input;

	#endregion  // Using Directives

	/// <summary>
	/// RequestInputForm contains a generic dialog to instruct the user to enter a single value within
	/// a specified range.
	/// </summary>
	public partial class RequestInputForm : System.Windows.Forms.Form
	{
		public enum RequestType
		{
			PsychrometerCoefficient,
			MolecularWeight,
			SaturatorEfficiency
		}

		private double m_value;
		private RequestType m_type;
		private bool m_accept = false;

		#region Public Methods

		/// <summary>
		/// RequestInputForm constructor initializes the dialog to a given request type.
		/// </summary>
		/// <param name="request">One of the predefined RequestInputForm.RequestType.</param>
		/// <returns>None</returns>
		public RequestInputForm( RequestType request, double initialValue )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_type = request;
			switch (m_type)
			{
				case RequestType.PsychrometerCoefficient:
					this.Text = "Psychrometer Coefficient";
					this.label1.Text = "Enter the (A) Psychometer Coefficient (1/°C) for Wet Bulb Temperature Calculation.";
					break;

				case RequestType.MolecularWeight:
					this.Text = "Molecular Weight";
					this.label1.Text = "Enter the Molecular Weight (Ma) of the Carrier Gas.";
					break;

				case RequestType.SaturatorEfficiency:
					this.Text = "Saturator Efficiency";
					this.label1.Text = "Enter the Percent Efficiency for the Generator's Saturator.";
					// UseEvent sends the display text through c1NumericEdit_Formatting, so this
					// request type shows a "%" suffix.
					this.userInputNumericEdit.FormatType = C1.Win.C1Input.FormatTypeEnum.UseEvent;
					// The caller passes a fraction, but the box shows a percent, so 0.85 is
					// displayed as 85.
					initialValue *= 100.0;
					break;

				default:
					throw new ArgumentException( "Invalid User Request Type." );
			}

			m_value = initialValue;
			// NaN means there is no starting value, so the edit box keeps its default.
			if ( !Double.IsNaN( m_value ) )
			{
				this.userInputNumericEdit.Value = m_value;
			}
		}

		public double GetUserEntry()
		{
			if ( m_type == RequestType.SaturatorEfficiency )
			{
				// Turns the percent back into a fraction, so 85 becomes 0.85. A cancelled entry
				// stays NaN after the division.
				m_value /= 100.0;
			}

			return m_value;
		}

		public bool UserAccepted()
		{
			return m_accept;
		}

		#endregion // Public Methods

		#region Private Methods

		private void button1_Click( object sender, System.EventArgs e )
		{
			// Update variable with requested modification
			m_value = (Double)this.userInputNumericEdit.Value;
			m_accept = true;
			this.Close();
		}

		private void button2_Click( object sender, System.EventArgs e )
		{
			// Discard the requested modification
			m_value = Double.NaN;
			m_accept = false;
			this.Close();
		}

		private void c1NumericEdit_Formatting( Object sender, FormatEventArgs e )
		{
			// Appends a percent sign to the text that DisplayFormat.FormatValue returns.
			e.Text = DisplayFormat.FormatValue(e.Value, 8) + "%";
		}

		private void c1NumericEdit_Parsing( Object sender, ParseEventArgs e )
		{
			try
			{
				// Strips "%" so that both "85" and "85%" parse to 85.
				e.Value = Convert.ToDouble(e.Text.Replace("%", ""));
				// The accepted range is greater than 0 up to 100, so 0 and 100.5 are both
				// rejected.
				if ((double)e.Value > 100.0 || (double)e.Value <= 0.0)
				{
					throw new FormatException("Percent efficiency must be greater than 0% and less than or equal to 100%");
				}
			}
			catch(FormatException fex)
			{
				// Setting Succeeded to false marks the parse as failed, and the range message
				// appears under the "Invalid Entry" caption.
				e.ErrorInfo.ErrorAction = ErrorActionEnum.RetryOrDiscard;
				e.ErrorInfo.CanLoseFocus = true;
				e.ErrorInfo.ErrorMessage = fex.Message;
				e.ErrorInfo.ErrorMessageCaption = "Invalid Entry";
				e.Succeeded = false;
			}
		}

		#endregion // Private Methods
	}
}
