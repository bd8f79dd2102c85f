using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Collections;

using C1.C1Preview;

using C1.Win.C1FlexGrid;

using HumidityEngineLibrary;



namespace HumiCalc
{
    /// <summary>
    /// Export document format.
    /// This document will be used to send out the results to a printer, an email client or an excel application
    /// </summary>
    public class HumiExportDocument
    {
        /// <summary>
        /// We create this document based on the solution object
        /// </summary>
        /// <param name="solution"></param>
        public static C1PrintDocument CreateExportDocument(Solution solution,List<HumiFormItem> fieldList)
        {
            // The doc
            C1PrintDocument doc=null;

            // used uncertainty to calculate printout
            if (solution.WithUncertainty())
            {
                // Uncertainty takes precedence: a solution with both uncertainty and as-found
                // error settings gets the uncertainty report.
                doc = CreateUncertaintyDocument(solution, fieldList);
            }
            else if (solution.WithAsFoundError())
            {
                doc = CreateAsFoundErrorDocument(solution, fieldList);
            }
            else
            {
                doc = CreateConversionOnlyDocument(solution, fieldList);
            }

            return doc;
        }

        /// <summary>
        /// We create this document based on the Worksheet object
        /// </summary>
        /// <param name="worksheet"></param>
        public static C1PrintDocument CreateExportDocument(Worksheet worksheet)
        {
            // Passed as the known-value table to every reading and combination call below; it
            // stays empty here, so a worksheet has no known values to draw on.
            Hashtable table = new Hashtable();

            // Create 
            C1PrintDocument doc = new C1PrintDocument();
            doc.Clear();
            RenderText title = new RenderText();
            title.Style.Font = new Font("Courier New", 12f, FontStyle.Bold | FontStyle.Underline);
            title.Style.TextColor = Color.DarkBlue;
            title.Style.TextAlignHorz = AlignHorzEnum.Left;
            title.Text = "HumiCalc with Uncertainty Worksheet";
            doc.Body.Children.Add(title);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));

            RenderTable renderTable;

                    // Create the table of data
                    renderTable = new RenderTable();
                    renderTable.Style.GridLines.All = LineDef.Default;
                    // Set all special styles
                    renderTable.Style.TextAlignHorz = AlignHorzEnum.Center;
                    renderTable.Style.Font = new Font("Courier New", 8);
                    renderTable.Style.TextColor = Color.Black;
                    renderTable.CellStyle.Padding.All = "1mm";

                    // Lets a wide table break across pages horizontally instead of being clipped.
                    renderTable.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;
                   
                    
                    // Generate list of multi-uncertainties
                    Uncertainty allUncertainties = new Uncertainty();
                    // All uncertainties in the worksheet are summed into one, so the worksheet
                    // prints a single combined budget. With no uncertainties, allUncertainties stays a fresh
                    // Uncertainty and the table gets only the placeholder row.
                    foreach (Uncertainty U in worksheet.U)
                    {
                        allUncertainties += U;
                    }


                    // Data rows are written from row 0 first. The three header rows are inserted
                    // above them afterwards, which shifts the data down.
                    int rows = 0;
                    {
                        foreach (UncertaintyDataItem dataItem in allUncertainties.GetList())
                        {
                            renderTable.Cells[rows, 0].Text = dataItem.Description;

                            // The reading must be calculated before Reading is checked below.
                            // Otherwise a percent-of-reading component would fall through to the
                            // other cases.
                            dataItem.CalculateReading(table);

                            double u = dataItem.U;
                            // A component is scaled by whichever basis it has. For percent of
                            // reading, 2 % of a reading of 50 gives 1.0. For percent of full
                            // scale, U = 0.5 with a full scale of 200 gives 1.0. With neither, U
                            // is printed as it stands.
                            if (!double.IsNaN(dataItem.Reading))
                            {
                                u = (dataItem.PercentReading / 100.0) * dataItem.Reading;
                            }
                            else if (!double.IsNaN(dataItem.FullScale))
                            {
                                u = (dataItem.U / 100.0) * dataItem.FullScale;
                            }

                            renderTable.Cells[rows, 1].Text = u.ToString("#########0.0#########");
                            renderTable.Cells[rows, 2].Text = dataItem.K.ToString();

                            renderTable.Cells[rows, 3].Text = dataItem.DistributionType.ToString();

                            // Infinite degrees of freedom are printed as a word instead of the
                            // numeric format.
                            if (double.IsInfinity(dataItem.DOF))
                            {
                                renderTable.Cells[rows, 4].Text = "Infinity"; 
                            }
                            else
                            {
                                renderTable.Cells[rows, 4].Text = dataItem.DOF.ToString("#################0.0#######");
                            }

                            renderTable.Cells[rows, 5].Text = dataItem.EvaluationType;

                            rows++;
                        }

                        // With no components, one blank row across all six columns keeps the table
                        // six columns wide. The spans below take their width from Cols.Count.
                        if (rows == 0)
                        {
                            for (int j = 0; j < 6; j++)
                            {
                                renderTable.Cells[rows, j].Text = " ";
                            }
                        }

                        // add rows for headers and footers
                        renderTable.Rows.Insert(0, 3);

                        // Style the header row
                        renderTable.RowGroups[0, 2].Style.TextColor = Color.DarkBlue;
                        renderTable.RowGroups[0, 2].Style.BackColor = Color.LightGray;

                        // Label the headers
                        renderTable.Cells[0, 0].SpanCols = renderTable.Cols.Count;
                        // Spans every column, so it relies on Cols.Count already being six.
                        renderTable.Cells[0, 0].Text = allUncertainties.name + " Components of Uncertainty";
                        renderTable.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Right;
                        renderTable.Cells[0, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);
                        renderTable.Cells[1, 0].Text = "Description";
                        renderTable.Cells[1, 1].Text = "Uncertainty (±)";
                        renderTable.Cells[1, 2].Text = "k=";
                        renderTable.Cells[1, 3].Text = "Distribution";
                        renderTable.Cells[1, 4].Text = "Degrees of Freedom";
                        renderTable.Cells[1, 5].Text = "Evaluation";

                        // Calculate the combined uncertainties
                        int  cumRows = renderTable.Rows.Count;

                        // Rows.Count now includes the three inserted headers. Summary rows start
                        // at cumRows + 1, so the row at cumRows stays empty and separates the
                        // budget from the totals. The label spans the first five columns and the
                        // value sits in the last one.
                        renderTable.Cells[cumRows + 1, 0].SpanCols = renderTable.Cols.Count - 1;
                        renderTable.Cells[cumRows + 1, 0].Text = "Combined Standard Uncertainty (±):";
                        renderTable.Cells[cumRows + 1, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderTable.Cells[cumRows + 1, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                        double cumU = allUncertainties.GetCombinedUncertainty(table);

                        renderTable.Cells[cumRows + 1, 5].Text = DisplayFormat.FormatValue(cumU,10);
                        renderTable.Cells[cumRows + 1, 5].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                        renderTable.Cells[cumRows + 1, 5].Style.Font = renderTable.Style.Font;

                        renderTable.Cells[cumRows + 2, 0].SpanCols = renderTable.Cols.Count - 1;
                        renderTable.Cells[cumRows + 2, 0].Text = "Effective Degrees of Freedom:";
                        renderTable.Cells[cumRows + 2, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderTable.Cells[cumRows + 2, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                        double effdof = allUncertainties.GetEffectiveDegreesOfFreedom(table);
                        // The coverage factor comes from the Student t table, using the worksheet
                        // confidence and the effective degrees of freedom. It is computed before
                        // the infinity check, so it is also used when effdof is infinite.
                        double factor = StudentT_Table.GetCoverageFactor(worksheet.Confidence, effdof);

                        if (double.IsInfinity(effdof))
                        {
                            renderTable.Cells[cumRows + 2, 5].Text = "Infinity";
                        }
                        else
                        {
                            renderTable.Cells[cumRows + 2, 5].Text = DisplayFormat.FormatValue(effdof, 10);
                        }

                        renderTable.Cells[cumRows + 2, 5].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                        renderTable.Cells[cumRows + 2, 5].Style.Font = renderTable.Style.Font;
                        renderTable.RowGroups[cumRows, 2].Footer = TableFooterEnum.None;

                        renderTable.Cells[cumRows + 3, 0].SpanCols = renderTable.Cols.Count - 1;
                        renderTable.Cells[cumRows + 3, 0].Text = "Confidence:";
                        renderTable.Cells[cumRows + 3, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderTable.Cells[cumRows + 3, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                        // Confidence is a fraction, so 0.95 prints as "95.00%".
                        renderTable.Cells[cumRows + 3, 5].Text = worksheet.Confidence.ToString("##0.00%");
                        renderTable.Cells[cumRows + 3, 5].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                        renderTable.Cells[cumRows + 3, 5].Style.Font = renderTable.Style.Font;
                        
                        
                        renderTable.Cells[cumRows + 4, 0].SpanCols = renderTable.Cols.Count - 1;
                        renderTable.Cells[cumRows + 4, 0].Text = "k:";
                        renderTable.Cells[cumRows + 4, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderTable.Cells[cumRows + 4, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                        renderTable.Cells[cumRows + 4, 5].Text = factor.ToString();
                        renderTable.Cells[cumRows + 4, 5].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                        renderTable.Cells[cumRows + 4, 5].Style.Font = renderTable.Style.Font;

                        renderTable.Cells[cumRows + 5, 0].SpanCols = renderTable.Cols.Count - 1;
                        renderTable.Cells[cumRows + 5, 0].Text = "Expanded Combined Uncertainty (±):";
                        renderTable.Cells[cumRows + 5, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderTable.Cells[cumRows + 5, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                        // The expanded value uses the same factor that is printed in the k row
                        // above.
                        double cumExpU = allUncertainties.GetCombinedExpandedUncertainty(factor, table);

                        renderTable.Cells[cumRows + 5, 5].Text = DisplayFormat.FormatValue(cumExpU,10);
                        renderTable.Cells[cumRows + 5, 5].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                        renderTable.Cells[cumRows + 5, 5].Style.Font = renderTable.Style.Font;


                        // Notes go in a full-width row below the totals, and only when any were
                        // entered.
                        if (worksheet.Notes != "")
                        {
                            renderTable.Cells[cumRows + 6, 0].SpanCols = renderTable.Cols.Count;
                            renderTable.Cells[cumRows + 6, 0].Text = worksheet.Notes;
                            renderTable.Cells[cumRows + 6, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
                            renderTable.Cells[cumRows + 6, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);
                        }


                        // Add the table to the document
                        doc.Body.Children.Add(renderTable);
                        doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
                        doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
                    }


            // return the file to caller						
            return doc;

        }



        /// <summary>
        /// Builds the uncertainty report. It holds the configuration, then one budget table per
        /// known value, then one table per valid calculated field with its expanded uncertainty at
        /// the configured confidence.
        /// </summary>
        private static C1PrintDocument CreateUncertaintyDocument(Solution solution,List<HumiFormItem> fieldList)
        {
            // Create 
            C1PrintDocument doc = new C1PrintDocument();
            doc.Clear();

            // First create the configuration table
            AddConfigurationTable(ref doc, solution);

            RenderText title = new RenderText();
            title.Style.Font = new Font("Courier New", 12f, FontStyle.Bold | FontStyle.Underline);
            title.Style.TextColor = Color.DarkBlue;
            title.Style.TextAlignHorz = AlignHorzEnum.Left;
            title.Text = "Known Values (Standard u)";

            doc.Body.Children.Add(title);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));

            RenderTable renderTable;

            // Empty names mark unused known slots and get no table.
            foreach (string Name in solution.Configuration.m_KnownName)
            {
                if (Name != "")
                {
                    
                    // Create the table of data
                    renderTable = new RenderTable();
                    renderTable.Style.GridLines.All = LineDef.Default;
                    // Set all special styles
                    renderTable.Style.TextAlignHorz = AlignHorzEnum.Center;
                    renderTable.Style.Font = new Font("Courier New", 8);
                    renderTable.Style.TextColor = Color.Black;
                    renderTable.CellStyle.Padding.All = "1mm";

                    renderTable.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;

                    // Start with the name, value, and unit.


                    
                    int rows = 0;

                    // The first uncertainty returned for a name is listed plainly. Every later one
                    // is flagged as a shared component, because the flag is set after each pass.
                    bool SharedComponent = false;

                    foreach (Uncertainty u in solution.GetUncertainties(Name))
                    {
                        foreach (UncertaintyDataItem dataItem in u.GetList())
                        {
                            renderTable.Cells[rows, 0].Text = dataItem.Description;

                            if (SharedComponent)
                            {
                                renderTable.Cells[rows, 0].Text += " (Shared Component)";
                            }

                            // Readings are resolved against the solution's known values before the
                            // percent-of-reading scaling below.
                            dataItem.CalculateReading(solution.GetKnownTable());

                            double uncert = dataItem.U;
                            if (!double.IsNaN(dataItem.Reading))
                            {
                                uncert = (dataItem.PercentReading / 100.0) * dataItem.Reading;
                            }
                            else if (!double.IsNaN(dataItem.FullScale))
                            {
                                uncert = (dataItem.U / 100.0) * dataItem.FullScale;
                            }

                            renderTable.Cells[rows, 1].Text = uncert.ToString("#########0.0#########");
                            renderTable.Cells[rows, 2].Text = dataItem.K.ToString();

                            renderTable.Cells[rows, 3].Text = dataItem.DistributionType.ToString();

                            if (double.IsInfinity(dataItem.DOF))
                            {
                                renderTable.Cells[rows, 4].Text = "Infinity";
                            }
                            else
                            {
                                renderTable.Cells[rows, 4].Text = dataItem.DOF.ToString("#################0.0#######");
                            }


                            renderTable.Cells[rows, 5].Text = dataItem.EvaluationType;

                            rows++;
                        }

                        SharedComponent = true;

                    }

                    // A blank six-column row keeps Cols.Count at six for the spans when a known
                    // value has no components.
                    if (rows == 0)
                    {
                        for (int j = 0; j < 6; j++)
                        {
                            renderTable.Cells[rows, j].Text = " ";
                        }
                    }



                    string valueUnit = solution.GetUnit(Name);

                    // add rows for headers and footers
                    renderTable.Rows.Insert(0, 3);

                    // Style the header row
                    renderTable.RowGroups[0, 3].Header = TableHeaderEnum.None;
                    renderTable.RowGroups[0, 1].Style.BackColor = Color.LightBlue;

                    renderTable.RowGroups[1, 2].Style.TextColor = Color.DarkBlue;
                    renderTable.RowGroups[1, 2].Style.BackColor = Color.LightGray;

                    // Label the headers
                    renderTable.Cells[0, 0].Text = DisplayFormat.FormatValue(solution.GetValue(Name), 10);
                    renderTable.Cells[0, 1].SpanCols = renderTable.Cols.Count - 1;
                    renderTable.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Left;
                    renderTable.Cells[0, 1].Style.Font = new Font("Courier New", 8, FontStyle.Bold);
                    renderTable.Cells[0, 1].Text = Name;
                    if (valueUnit != "")
                        renderTable.Cells[0, 1].Text += " [" + valueUnit + "]";
                    renderTable.Cells[1, 0].SpanCols = renderTable.Cols.Count;
                    renderTable.Cells[1, 0].Text = "Individual Components of Uncertainty";
                    if (valueUnit != "")
                        renderTable.Cells[1, 0].Text += "  [" + valueUnit + "]";
                    renderTable.Cells[1, 0].Style.TextAlignHorz = AlignHorzEnum.Right;
                    renderTable.Cells[1, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);
                    renderTable.Cells[2, 0].Text = "Description";
                    renderTable.Cells[2, 1].Text = "Uncertainty (±)";
                    renderTable.Cells[2, 2].Text = "k=";
                    renderTable.Cells[2, 3].Text = "Distribution";
                    renderTable.Cells[2, 4].Text = "Degrees of Freedom";
                    renderTable.Cells[2, 5].Text = "Evaluation";

                    // Calculate the combined uncertainties
                    int cumRows = renderTable.Rows.Count;

                    // As in the worksheet, the row at cumRows is left empty as a spacer before the
                    // totals.
                    renderTable.Cells[cumRows + 1, 0].SpanCols = renderTable.Cols.Count - 1;
                    renderTable.Cells[cumRows + 1, 0].Text = "Combined Standard Uncertainty (±):";
                    renderTable.Cells[cumRows + 1, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                    renderTable.Cells[cumRows + 1, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                    // The combined value comes from GetUncertainty(Name), not from the list rows
                    // above, so it is computed independently of how those rows are shown.
                    double cumU = solution.GetUncertainty(Name).GetCombinedUncertainty(solution.GetKnownTable());

                    renderTable.Cells[cumRows + 1, 5].Text = DisplayFormat.FormatValue(cumU,10);
                    renderTable.Cells[cumRows + 1, 5].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                    renderTable.Cells[cumRows + 1, 5].Style.Font = renderTable.Style.Font;

                    renderTable.Cells[cumRows + 2, 0].SpanCols = renderTable.Cols.Count - 1;
                    renderTable.Cells[cumRows + 2, 0].Text = "Effective Degrees of Freedom:";
                    renderTable.Cells[cumRows + 2, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                    renderTable.Cells[cumRows + 2, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                    double effDOF = solution.GetUncertainty(Name).GetEffectiveDegreesOfFreedom(solution.GetKnownTable());

                    if (double.IsInfinity(effDOF))
                    {
                        renderTable.Cells[cumRows + 2, 5].Text = "Infinity";
                    }
                    else
                    {
                        renderTable.Cells[cumRows + 2, 5].Text = DisplayFormat.FormatValue(effDOF,10);
                    }

                    renderTable.Cells[cumRows + 2, 5].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                    renderTable.Cells[cumRows + 2, 5].Style.Font = renderTable.Style.Font;

                    renderTable.RowGroups[cumRows, 2].Footer = TableFooterEnum.None;


                    // Add the table to the document
                    doc.Body.Children.Add(renderTable);
                    doc.Body.Children.Add(new RenderText(System.Environment.NewLine));

                    doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
                }
            }


            // title for calculated values

            title = new RenderText();
            title.Style.Font = new Font("Courier New", 12f, FontStyle.Bold | FontStyle.Underline);
            title.Style.TextColor = Color.DarkBlue;
            title.Style.TextAlignHorz = AlignHorzEnum.Left;
            title.Text = "Calculated Values (Expanded U with " + solution.Configuration.Confidence.ToString("##0.00%") + " Confidence)";

            doc.Body.Children.Add(title);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));

            // Fields without a valid value are left out of the report entirely.
            foreach (HumiFormItem item in fieldList)
            {
                if (item.IsValueValid())
                {
                    string Name = item.GetLabel();

                    // Create the table of data
                    renderTable = new RenderTable();
                    renderTable.Style.GridLines.All = LineDef.Default;
                    // Set all special styles
                    renderTable.Style.TextAlignHorz = AlignHorzEnum.Center;
                    renderTable.Style.Font = new Font("Courier New", 8);
                    renderTable.Style.TextColor = Color.Black;
                    renderTable.CellStyle.Padding.All = "1mm";

                    renderTable.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;

                    // Start with the name, value, and unit.


                    int rows = 0;

                    // This table has four columns: description, standard uncertainty, degrees of
                    // freedom and evaluation.
                    foreach (UncertaintyDataItem dataItem in solution.GetUncertainty(Name).GetList())

                    {
                        renderTable.Cells[rows, 0].Text = dataItem.Description;
                        // The standard (k = 1) uncertainty of each component is shown here, unlike
                        // the known-value tables, which show the entered value with its k.
                        renderTable.Cells[rows, 1].Text = Uncertainty.StandardUncertainty(dataItem,solution.GetKnownTable()).ToString("##########0.0########");

                        if (double.IsInfinity(dataItem.DOF))
                        {
                            renderTable.Cells[rows, 2].Text = "Infinity";
                        }
                        else
                        {
                            renderTable.Cells[rows, 2].Text = dataItem.DOF.ToString("#################0.0#######");
                        }



                        renderTable.Cells[rows, 3].Text = dataItem.EvaluationType;

                        rows++;
                    }

                    // A blank four-column row keeps the spans below four columns wide when there
                    // are no components.
                    if (rows == 0)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            renderTable.Cells[0, j].Text = " ";
                        }
                    }


                    string valueUnit = solution.GetUnit(Name);

                    // add rows for headers and footers
                    renderTable.Rows.Insert(0, 3);

                    // Style the header row
                    renderTable.RowGroups[0, 3].Header = TableHeaderEnum.None;
                    renderTable.RowGroups[0, 1].Style.BackColor = Color.LightSkyBlue;

                    renderTable.RowGroups[1, 2].Style.TextColor = Color.DarkBlue;
                    renderTable.RowGroups[1, 2].Style.BackColor = Color.LightGray;

                    // Label the headers
                    renderTable.Cells[0, 0].Text = DisplayFormat.FormatValue(solution.GetValue(Name),10);
                    renderTable.Cells[0, 1].SpanCols = renderTable.Cols.Count - 1;
                    renderTable.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Left;
                    renderTable.Cells[0, 1].Style.Font = new Font("Courier New", 8, FontStyle.Bold);
                    renderTable.Cells[0, 1].Text = Name;
                    if (valueUnit != "")
                        renderTable.Cells[0, 1].Text += " [" + valueUnit + "]";

                    if (item.IsExtrapolated())
                    {
                        renderTable.Cells[0, 1].Text += " (Extrapolated Value)";
                    }

                    renderTable.Cells[1, 0].SpanCols = renderTable.Cols.Count;
                    renderTable.Cells[1, 0].Text = "Calculated " + Name + " Uncertainty";
                    if (valueUnit != "")
                        renderTable.Cells[1, 0].Text += "  [" + valueUnit + "]";
                    renderTable.Cells[1, 0].Style.TextAlignHorz = AlignHorzEnum.Right;
                    renderTable.Cells[1, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);
                    
                    // A non-empty message replaces the column headings and all summary rows, and
                    // is shown in red across the table.
                    string msg = solution.GetMessage(Name);

                    if (msg != "")
                    {
                        renderTable.Cells[2, 0].SpanCols = renderTable.Cols.Count;
                        renderTable.Cells[2, 0].Text = msg;
                        renderTable.Cells[2, 0].Style.TextAlignHorz = AlignHorzEnum.Right;
                        renderTable.Cells[2, 0].Style.Font = new Font("Courier New", 10, FontStyle.Bold);
                        renderTable.Cells[2, 0].Style.TextColor = Color.Red;
                    }
                    else
                    {
                        renderTable.Cells[2, 0].Text = "Description";
                        renderTable.Cells[2, 1].Text = "Standard Uncertainty (±)";
                        renderTable.Cells[2, 2].Text = "Degrees of Freedom";
                        renderTable.Cells[2, 3].Text = "Evaluation";

                        // Calculate the combined uncertainties
                        int cumRows = renderTable.Rows.Count;

                        // Effective degrees of freedom are needed first, because the coverage
                        // factor depends on them.
                        double effdof = solution.GetUncertainty(Name).GetEffectiveDegreesOfFreedom(solution.GetKnownTable());

                        double factor = StudentT_Table.GetCoverageFactor(solution.Configuration.Confidence, effdof);

                        // The summary layout uses four columns: the label spans the first three
                        // and the value sits in column 3.
                        renderTable.Cells[cumRows + 1, 0].SpanCols = renderTable.Cols.Count - 1;
                        renderTable.Cells[cumRows + 1, 0].Text = "Confidence:";
                        renderTable.Cells[cumRows + 1, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderTable.Cells[cumRows + 1, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                        renderTable.Cells[cumRows + 1, 3].Text = solution.Configuration.Confidence.ToString("##0.00%");
                        renderTable.Cells[cumRows + 1, 3].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                        renderTable.Cells[cumRows + 1, 3].Style.Font = renderTable.Style.Font;

                        renderTable.Cells[cumRows + 2, 0].SpanCols = renderTable.Cols.Count - 1;
                        renderTable.Cells[cumRows + 2, 0].Text = "k:";
                        renderTable.Cells[cumRows + 2, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderTable.Cells[cumRows + 2, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                        renderTable.Cells[cumRows + 2, 3].Text = factor.ToString();
                        renderTable.Cells[cumRows + 2, 3].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                        renderTable.Cells[cumRows + 2, 3].Style.Font = renderTable.Style.Font;

                        renderTable.Cells[cumRows + 3, 0].SpanCols = renderTable.Cols.Count - 1;
                        renderTable.Cells[cumRows + 3, 0].Text = "Expanded Combined Uncertainty (±):";
                        renderTable.Cells[cumRows + 3, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderTable.Cells[cumRows + 3, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                        double cumExpU = solution.GetUncertainty(Name).GetCombinedExpandedUncertainty(factor, solution.GetKnownTable());

                        renderTable.Cells[cumRows + 3, 3].Text = DisplayFormat.FormatValue(cumExpU,10);
                        renderTable.Cells[cumRows + 3, 3].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                        renderTable.Cells[cumRows + 3, 3].Style.Font = renderTable.Style.Font;

                        renderTable.Cells[cumRows + 4, 0].SpanCols = renderTable.Cols.Count - 1;
                        renderTable.Cells[cumRows + 4, 0].Text = "Effective Degrees of Freedom:";
                        renderTable.Cells[cumRows + 4, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderTable.Cells[cumRows + 4, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                        if (double.IsInfinity(effdof))
                        {
                            renderTable.Cells[cumRows + 4, 3].Text = "Infinity";
                        }
                        else
                        {
                            renderTable.Cells[cumRows + 4, 3].Text = DisplayFormat.FormatValue(effdof,10);
                        }

                        renderTable.Cells[cumRows + 4, 3].Style.TextAlignHorz = AlignHorzEnum.Left;  // Align Left                        
                        renderTable.Cells[cumRows + 4, 3].Style.Font = renderTable.Style.Font;
                        renderTable.RowGroups[cumRows, 4].Footer = TableFooterEnum.None;
                    }


                    // Add the table to the document
                    doc.Body.Children.Add(renderTable);
                    doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
                    doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
                }
            }



            // return the file to caller						
            return doc;

        }




        /// <summary>
        /// Builds the as-found report. It holds the configuration, a known-values table and a
        /// calculated-values table, each row showing UUT, standard and error.
        /// </summary>
        private static C1PrintDocument CreateAsFoundErrorDocument(Solution solution, List<HumiFormItem> fieldList)
        {
            // Create 
            C1PrintDocument doc = new C1PrintDocument();
            doc.Clear();

            // First create the configuration table
            AddConfigurationTable(ref doc, solution);


            RenderText title = new RenderText();
            title.Style.Font = new Font("Courier New", 12f, FontStyle.Bold | FontStyle.Underline);
            title.Style.TextColor = Color.DarkBlue;
            title.Style.TextAlignHorz = AlignHorzEnum.Left;
            title.Text = "Known Values (As Found Error)";

            doc.Body.Children.Add(title);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));

            RenderTable renderTable = new RenderTable();
            renderTable.Style.GridLines.All = LineDef.Default;
            // Set all special styles
            renderTable.Style.TextAlignHorz = AlignHorzEnum.Center;
            renderTable.Style.Font = new Font("Courier New", 8);
            renderTable.Style.TextColor = Color.Black;
            renderTable.CellStyle.Padding.All = "1mm";

            renderTable.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;

            // Unlike the uncertainty report, all known values share one table, so rows keep
            // counting across names.
            int rows = 0;

            foreach (string Name in solution.Configuration.m_KnownName)
            {
                if (Name != "")
                {
                    // get unit
                    string unit = solution.GetUnit(Name);

                    renderTable.Cells[rows, 0].Text = unit != "" ? Name + " [" + unit + "]" : Name;
                    renderTable.Cells[rows, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
                    renderTable.Cells[rows, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                    double AF_UUT = solution.GetValue(Name);
                    double AF_Error = solution.GetError(Name);

                    // The standard value is the UUT reading minus its error: a UUT of 50.3 with an
                    // error of 0.3 gives 50.0.
                    double AF_Standard = AF_UUT - AF_Error;

                    renderTable.Cells[rows, 1].Text = DisplayFormat.FormatValue(AF_UUT,10);
                    renderTable.Cells[rows, 2].Text = DisplayFormat.FormatValue(AF_Standard,10);
                    // Error uses its own formatter, separate from the plain values.
                    renderTable.Cells[rows, 3].Text = DisplayFormat.FormatError(AF_Error,10,1);

                    rows++;
                }
            }

            // The header row is inserted after the data and set to repeat on each page.
            renderTable.Rows.Insert(0, 1);
            renderTable.RowGroups[0, 1].Header = TableHeaderEnum.All;
            renderTable.RowGroups[0, 1].Style.TextColor = Color.DarkBlue;
            renderTable.RowGroups[0, 1].Style.BackColor = Color.LightGray;
            renderTable.Cells[0, 0].Text = "Name";
            renderTable.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Left;  // Left Align


            renderTable.Cells[0, 1].Text = "UUT";
            renderTable.Cells[0, 2].Text = "Standard";
            renderTable.Cells[0, 3].Text = "Error";


            doc.Body.Children.Add(renderTable);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));


            title = new RenderText();
            title.Style.Font = new Font("Courier New", 12f, FontStyle.Bold | FontStyle.Underline);
            title.Style.TextColor = Color.DarkBlue;
            title.Style.TextAlignHorz = AlignHorzEnum.Left;
            title.Text = "Calculated Values (Calculated Error Based on As Found Error)";

            doc.Body.Children.Add(title);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));

            renderTable = new RenderTable();
            renderTable.Style.GridLines.All = LineDef.Default;
            // Set all special styles
            renderTable.Style.TextAlignHorz = AlignHorzEnum.Center;
            renderTable.Style.Font = new Font("Courier New", 8);
            renderTable.Style.TextColor = Color.Black;
            renderTable.CellStyle.Padding.All = "1mm";

            renderTable.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;

            rows = 0;

            foreach (HumiFormItem item in fieldList)
            {
                if (item.IsValueValid() == true)
                {
                    string Name = item.GetLabel();

                    // get unit
                    string unit = solution.GetUnit(Name);

                    // Fill in name and value
                    renderTable.Cells[rows, 0].Text = unit != "" ? Name + " [" + unit + "]" : Name;


                    if (item.IsExtrapolated())
                    {
                        renderTable.Cells[rows, 0].Text += " (Extrapolated Value)";
                    }

                    renderTable.Cells[rows, 0].Style.TextAlignHorz = AlignHorzEnum.Left;  // Left Align
                    renderTable.Cells[rows, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);



                    // Error for the current value
                    string msg = solution.GetMessage(Name);

                    // A message takes the place of all three numbers in that row.
                    if (msg != "")
                    {
                        renderTable.Cells[rows, 1].Text = msg;
                    }
                    else
                    {
                        double AF_UUT = solution.GetValue(Name);
                        double AF_Error = solution.GetError(Name);

                        double AF_Standard = AF_UUT - AF_Error;

                        renderTable.Cells[rows, 1].Text = DisplayFormat.FormatValue(AF_UUT,10);
                        renderTable.Cells[rows, 2].Text = DisplayFormat.FormatValue(AF_Standard,10);
                        renderTable.Cells[rows, 3].Text = DisplayFormat.FormatError(AF_Error,10,1);

                    }


                    rows++;

                }
            }

            renderTable.Rows.Insert(0, 1);
            renderTable.RowGroups[0, 1].Header = TableHeaderEnum.All;
            renderTable.RowGroups[0, 1].Style.TextColor = Color.DarkBlue;
            renderTable.RowGroups[0, 1].Style.BackColor = Color.LightGray;
            renderTable.Cells[0, 0].Text = "Name";
            renderTable.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Left;  // Left Align


            renderTable.Cells[0, 1].Text = "UUT";
            renderTable.Cells[0, 2].Text = "Standard";
            renderTable.Cells[0, 3].Text = "Error";


            doc.Body.Children.Add(renderTable);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));



            // return the file to caller						
            return doc;

        }



        /// <summary>
        /// Builds the plain conversion report. It holds the configuration and two name/value tables
        /// with no uncertainty or error columns.
        /// </summary>
        private static C1PrintDocument CreateConversionOnlyDocument(Solution solution, List<HumiFormItem> fieldList)
        {
            // Create 
            C1PrintDocument doc = new C1PrintDocument();
            doc.Clear();
            
            // First create the configuration table
            AddConfigurationTable(ref doc, solution);


            RenderText title = new RenderText();
            title.Style.Font = new Font("Courier New", 12f, FontStyle.Bold | FontStyle.Underline);
            title.Style.TextColor = Color.DarkBlue;
            title.Style.TextAlignHorz = AlignHorzEnum.Left;
            title.Text = "Known Values";

            doc.Body.Children.Add(title);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));

            RenderTable renderTable = new RenderTable();
            renderTable.Style.GridLines.All = LineDef.Default;
            // Set all special styles
            renderTable.Style.TextAlignHorz = AlignHorzEnum.Left;
            renderTable.Style.Font = new Font("Courier New", 8);
            renderTable.Style.TextColor = Color.Black;
            renderTable.CellStyle.Padding.All = "1mm";

            renderTable.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;

            int rows = 0;

            foreach (string Name in solution.Configuration.m_KnownName)
            {
                if (Name != "")
                {
                    // get unit
                    string unit = solution.GetUnit(Name);

                    renderTable.Cells[rows, 0].Text = unit != "" ? Name + " [" + unit + "]" : Name;
                    renderTable.Cells[rows, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

                    // Values are shown with 12 digits here, against 10 in the other reports.
                    renderTable.Cells[rows, 1].Text = DisplayFormat.FormatValue(solution.GetValue(Name),12);

                    rows++;
                }
            }

            renderTable.Rows.Insert(0, 1);
            renderTable.RowGroups[0, 1].Header = TableHeaderEnum.All;
            renderTable.RowGroups[0, 1].Style.TextColor = Color.DarkBlue;
            renderTable.RowGroups[0, 1].Style.BackColor = Color.LightGray;
            renderTable.RowGroups[0, 1].Style.TextAlignHorz = AlignHorzEnum.Left;  // Left Align
            renderTable.Cells[0, 0].Text = "Name";
            renderTable.Cells[0, 1].Text = "Value";

            doc.Body.Children.Add(renderTable);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));


            title = new RenderText();
            title.Style.Font = new Font("Courier New", 12f, FontStyle.Bold | FontStyle.Underline);
            title.Style.TextColor = Color.DarkBlue;
            title.Style.TextAlignHorz = AlignHorzEnum.Left;
            title.Text = "Calculated Values";

            doc.Body.Children.Add(title);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));

            renderTable = new RenderTable();
            renderTable.Style.GridLines.All = LineDef.Default;
            // Set all special styles
            renderTable.Style.TextAlignHorz = AlignHorzEnum.Left;
            renderTable.Style.Font = new Font("Courier New", 8);
            renderTable.Style.TextColor = Color.Black;
            renderTable.CellStyle.Padding.All = "1mm";

            renderTable.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;

            rows = 0;
            
            foreach (HumiFormItem item in fieldList)
            {
                if (item.IsValueValid())
                {
                    string Name = item.GetLabel();

                    // get unit
                    string unit = solution.GetUnit(Name);

                    // Fill in name and value
                    renderTable.Cells[rows, 0].Text = unit != "" ? Name + " [" + unit + "]" : Name;
                    if (item.IsExtrapolated())
                    {
                        renderTable.Cells[rows, 0].Text += " (Extrapolated Value)";
                    }
                    renderTable.Cells[rows, 0].Style.Font = new Font("Courier New", 8, FontStyle.Bold);


                    // calculated value for the current value
                    string msg = solution.GetMessage(Name);

                    // A message replaces the calculated value in that row.
                    if (msg != "")
                    {
                        renderTable.Cells[rows, 1].Text = msg;
                    }
                    else
                    {
                        renderTable.Cells[rows, 1].Text = DisplayFormat.FormatValue(solution.GetValue(Name),12);
                    }

                    rows++;

                }
            }

            renderTable.Rows.Insert(0, 1);
            renderTable.RowGroups[0, 1].Header = TableHeaderEnum.All;
            renderTable.RowGroups[0, 1].Style.TextColor = Color.DarkBlue;
            renderTable.RowGroups[0, 1].Style.BackColor = Color.LightGray;
            renderTable.RowGroups[0, 1].Style.TextAlignHorz = AlignHorzEnum.Left;  // Left Align
            renderTable.Cells[0, 0].Text = "Name";
            renderTable.Cells[0, 1].Text = "Value";

            doc.Body.Children.Add(renderTable);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));



            // return the file to caller						
            return doc;

        }



        /// <summary>
        /// Appends the settings table that opens every solution report. The ref is not required,
        /// since only the document's body is changed.
        /// </summary>
        private static void AddConfigurationTable(ref C1PrintDocument doc, Solution solution)
        {
            RenderText title = new RenderText();
            title.Style.Font = new Font("Courier New", 12f, FontStyle.Bold | FontStyle.Underline);
            title.Style.TextColor = Color.DarkBlue;
            title.Style.TextAlignHorz = AlignHorzEnum.Left;
            title.Text = "Configuration";

            doc.Body.Children.Add(title);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));

            RenderTable renderTable = new RenderTable();
            renderTable.Style.GridLines.All = LineDef.Default;
            renderTable.Style.TextAlignHorz = AlignHorzEnum.Left;
            renderTable.Style.Font = new Font("Courier New", 8);
            renderTable.Style.TextColor = Color.Black;
            renderTable.CellStyle.Padding.All = "1mm";

            renderTable.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;

            renderTable.ColGroups[0, 1].Style.Font = new Font("Courier New", 8, FontStyle.Bold);

            renderTable.Cells[0, 0].Text = "Temperature Scale";
            renderTable.Cells[0, 1].Text = solution.Configuration.TemperatureScale;
            renderTable.Cells[1, 0].Text = "Equilibrium Over";
            renderTable.Cells[1, 1].Text = solution.Configuration.EquilibriumOver;
            renderTable.Cells[2, 0].Text = "Carrier Gas (Ma)";
            renderTable.Cells[2, 1].Text = solution.Configuration.CarrierGas + " (" + solution.Configuration.Ma + ")";
            renderTable.Cells[3, 0].Text = "Apply Enhancement Factors";
            renderTable.Cells[3, 1].Text = solution.Configuration.Enhanced.ToString();
            renderTable.Cells[4, 0].Text = "Mode";
            renderTable.Cells[4, 1].Text = solution.Configuration.Mode;
            renderTable.Cells[5, 0].Text = "Known";
            renderTable.Cells[5, 1].Text = solution.Configuration.Known;
            renderTable.Cells[6, 0].Text = "Saturation Vapor Pressure Equation";
            renderTable.Cells[6, 1].Text = solution.Configuration.SaturationVaporPressureEquation;
            renderTable.Cells[7, 0].Text = "Psychrometer Coefficient (A)";
            renderTable.Cells[7, 1].Text = solution.Configuration.SaturationVaporPressureEquation;
            if (solution.Configuration.PsychrometerCoefficient == "Other")
            {
                renderTable.Cells[7, 1].Text = "A = " + solution.Configuration.A.ToString();
            }
            else
            {
                renderTable.Cells[7, 1].Text = solution.Configuration.PsychrometerCoefficient;
            }

            // Fixed settings use rows 0–7. Optional rows follow from row 8, and rows++ moves to
            // the next row after each value is written.
            int rows = 8;

            // uncertainty only
            if (solution.WithUncertainty())
            {
                // Saturation Vapor Pressure (eq)
                renderTable.Cells[rows, 0].Text = "Apply Saturation Vapor Pressure Equation Uncertainty";
                renderTable.Cells[rows++, 1].Text = solution.Configuration.ApplySaturationVaporPressureUncertainty.ToString();

                // Enhancement Factor Equation
                renderTable.Cells[rows, 0].Text = "Apply Enhancement Factor Equation Uncertainty";
                renderTable.Cells[rows++, 1].Text = solution.Configuration.ApplyEnhancementFactorUncertainty.ToString();


                // Confidence
                renderTable.Cells[rows, 0].Text = "Confidence";
                renderTable.Cells[rows++, 1].Text = solution.Configuration.Confidence.ToString("##0.00%");

                // sat and pressure transducer configuration
                if (solution.Configuration.Mode != "Normal")
                {
                    renderTable.Cells[rows, 0].Text = "Generator's Pressure Transducer Configuration";
                    renderTable.Cells[rows++, 1].Text = solution.GetPressureTransducerConfiguration();

                    // temp probe configuration
                    renderTable.Cells[rows, 0].Text = "Generator's Temperature Probe Configuration";
                    renderTable.Cells[rows++, 1].Text = solution.GetTemperatureProbeConfiguration();

                    // sat config
                    renderTable.Cells[rows, 0].Text = "Generator's Percent Efficiency of Saturation";
                    // Efficiency is a fraction, so 0.995 prints as "99.50%".
                    renderTable.Cells[rows++, 1].Text = solution.Configuration.SaturatorEfficiency.ToString("##0.00%");
                }
            }


            // The last setting always goes at the next free row, wherever the optional rows ended.
            renderTable.Cells[rows, 0].Text = "Configuration";
            renderTable.Cells[rows, 1].Text = solution.Configuration.Configuration;



            // The Option/Setting header is inserted above the filled rows and repeats on each
            // page.
            renderTable.Rows.Insert(0, 1);
            renderTable.RowGroups[0, 1].Header = TableHeaderEnum.All;
            renderTable.RowGroups[0, 1].Style.TextColor = Color.DarkBlue;
            renderTable.RowGroups[0, 1].Style.BackColor = Color.LightGray;
            renderTable.RowGroups[0, 1].Style.TextAlignHorz = AlignHorzEnum.Left;  // Left Align
            renderTable.Cells[0, 0].Text = "Option";
            renderTable.Cells[0, 0].Style.Font = new Font("Courier New", 8);
            renderTable.Cells[0, 1].Text = "Setting";

            
            // Append table to document
            doc.Body.Children.Add(renderTable);
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
            doc.Body.Children.Add(new RenderText(System.Environment.NewLine));
        }
    }
}
