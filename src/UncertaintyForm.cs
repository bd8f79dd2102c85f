using System;
using System.Collections;
using System.Collections.Generic;
using C1.Win.C1Input;
using HumidityEngineLibrary;

namespace HumiCalc
{
    /// <summary>
    /// Drop-down of a known's uncertainty field: edits the known's own components and the
    /// components it shares with its saturator or test partner, and shows their combined
    /// standard uncertainty. The lists are edited in place.
    /// </summary>
    public partial class UncertaintyForm : DropDownForm
    {
        /// <summary>
        /// The known's two lists: [0] its own components, [1] the shared ones.
        /// </summary>
        private List<Uncertainty> m_uncertainties = new List<Uncertainty>();

        private Hashtable m_knowns = new Hashtable();

        /// <summary>
        /// Creates an empty form; SetUncertainty fills it.
        /// </summary>
        public UncertaintyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the own and shared components of the known named label. The shared ones can be
        /// edited only when the engine shares components for this known.
        /// </summary>
        /// <param name="u">The known's uncertainties: [own, shared].</param>
        /// <param name="label">The name of the known.</param>
        /// <param name="knowns">Known name to value, for percent of reading components.</param>
        public void SetUncertainty(List<Uncertainty> u, string label, Hashtable knowns)
        {
            m_uncertainties = u;
            m_knowns = knowns;

            TitleLabel.Text = label + " Components of Uncertainty";

            OwnComponentList.SetUncertainty(m_uncertainties[0], label, m_knowns);
            SharedComponentList.SetUncertainty(m_uncertainties[1], label, m_knowns);

            // The engine names the shared list after the quantity that holds it when this known
            // shares one; an unshared known gets an empty, unnamed one.
            bool shared = m_uncertainties[1].Count() > 0 || !string.IsNullOrEmpty(m_uncertainties[1].name);

            SharedComponentList.SetEditable(shared);
            SharedGroupBox.Text = shared ? "Shared Components (one transducer or probe for saturator and test)" : "Shared Components (none: separate transducers or probes)";

            UpdateCombined();
        }

        /// <summary>
        /// Returns the edited lists: [own, shared].
        /// </summary>
        public List<Uncertainty> GetUncertainties()
        {
            OwnComponentList.CommitEdits();
            SharedComponentList.CommitEdits();

            return m_uncertainties;
        }

        /// <summary>
        /// Shows the combined standard uncertainty of the own and shared components together.
        /// </summary>
        private void UpdateCombined()
        {
            double own = m_uncertainties[0].GetCombinedUncertainty(m_knowns);
            double shared = m_uncertainties[1].GetCombinedUncertainty(m_knowns);

            CombinedNumericEdit.Value = Math.Sqrt(own * own + shared * shared);
        }

        private void ComponentList_ComponentsChanged(object sender, EventArgs e)
        {
            UpdateCombined();
        }

        private void CombinedNumericEdit_Formatting(object sender, FormatEventArgs e)
        {
            e.Text = DisplayFormat.FormatUncertainty(e.Value, 12, 3);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            OwnComponentList.CommitEdits();
            SharedComponentList.CommitEdits();

            CloseDropDown();
        }
    }
}
