// Stand-in for ComponentOne C1PrintDocument's exporters (C1.C1Preview.Export): written from
// HumiCalc's callers. No layout engine: each exporter writes a valid file of its format holding the
// document's paragraphs as text lines and its tables as rows (table rows where the format has them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace C1.C1Preview.Export
{
    /// <summary>Makes exporters of one format.</summary>
    public abstract class ExportProvider
    {
        /// <summary>Creates an exporter of this provider's format.</summary>
        public abstract Exporter NewExporter();
    }

    /// <summary>Makes PDF exporters.</summary>
    public class PdfExportProvider : ExportProvider
    {
        /// <summary>Creates a PDF exporter.</summary>
        public override Exporter NewExporter() => new Exporter(Writers.Pdf);
    }

    /// <summary>Makes Excel 97-2003 (.xls) exporters.</summary>
    public class XlsExportProvider : ExportProvider
    {
        /// <summary>Creates an XLS exporter.</summary>
        public override Exporter NewExporter() => new Exporter(Writers.Xls);
    }

    /// <summary>Makes Excel (.xlsx) exporters.</summary>
    public class XlsxExportProvider : ExportProvider
    {
        /// <summary>Creates an XLSX exporter.</summary>
        public override Exporter NewExporter() => new Exporter(Writers.Xlsx);
    }

    /// <summary>Makes RTF exporters.</summary>
    public class RtfExportProvider : ExportProvider
    {
        /// <summary>Creates an RTF exporter.</summary>
        public override Exporter NewExporter() => new Exporter(Writers.Rtf);
    }

    /// <summary>Makes Word (.docx) exporters.</summary>
    public class DocxExportProvider : ExportProvider
    {
        /// <summary>Creates a DOCX exporter.</summary>
        public override Exporter NewExporter() => new Exporter(Writers.Docx);
    }

    /// <summary>Writes a document to a file of one format.</summary>
    public class Exporter
    {
        private readonly Action<List<Block>, Stream> m_writer;

        internal Exporter(Action<List<Block>, Stream> writer)
        {
            m_writer = writer;
        }

        /// <summary>The document to export.</summary>
        public C1PrintDocument Document { get; set; }

        /// <summary>Whether to show an options dialog first (the stand-in never does).</summary>
        public bool ShowOptions { get; set; }

        /// <summary>Writes the document to a file.</summary>
        public void Export(string fileName)
        {
            // Unlike the ComponentOne exporters, which export the laid-out pages of the document
            // with its fonts, styles and pictures, this stub exports only the body's text lines
            // and table cells, with no pagination beyond what each format writer does itself.
            List<Block> blocks = Block.Read(Document);
            using (FileStream stream = File.Create(fileName))
            {
                m_writer(blocks, stream);
            }
        }
    }

    /// <summary>Writes an Enhanced Metafile (.emf) picture of the document's text.</summary>
    public class EmfExporter : Exporter
    {
        /// <summary>Creates an EMF exporter.</summary>
        public EmfExporter()
            : base(Writers.Emf)
        {
        }
    }

    /// <summary>A paragraph (Rows null) or a table whose rows each cover all Cols columns.</summary>
    internal sealed class Block
    {
        public string Text;
        public List<List<Cell>> Rows;
        public int Cols;

        /// <summary>Reads the document's body into paragraphs and full-width table rows.</summary>
        public static List<Block> Read(C1PrintDocument doc)
        {
            List<Block> blocks = new List<Block>();
            foreach (RenderObject o in doc == null ? new List<RenderObject>() : doc.Body.Children)
            {
                RenderTable table = o as RenderTable;
                if (table == null)
                {
                    // A body child that is neither a RenderText nor a RenderTable is read through
                    // a new RenderText, so its own content, such as a picture, is dropped here,
                    // whereas ComponentOne renders it in the export.
                    string text = ((o as RenderText) ?? new RenderText()).Text ?? "";
                    text = text.Replace("\r\n", "\n").Replace('\r', '\n');
                    text = text.EndsWith("\n") ? text.Substring(0, text.Length - 1) : text;
                    blocks.AddRange(text.Split('\n').Select(line => new Block { Text = line }));
                    continue;
                }
                Block b = new Block { Rows = new List<List<Cell>>(), Cols = Math.Max(1, table.ColumnCount) };
                foreach (List<TableCell> cells in table.CellRows)
                {
                    List<Cell> row = new List<Cell>();
                    for (int c = 0; c < b.Cols; )
                    {
                        TableCell tc = c < cells.Count ? cells[c] : null;
                        int span = tc == null ? 1 : Math.Max(1, Math.Min(tc.SpanCols, b.Cols - c));
                        // Cell text is flattened to one line (line breaks and tabs become spaces)
                        // and the cell's style is lost, while ComponentOne keeps multi-line cell
                        // text and the cell's formatting.
                        row.Add(new Cell { Col = c, Span = span, Text = tc == null ? "" : Flat(tc.Text) });
                        c += span;
                    }
                    b.Rows.Add(row);
                }
                blocks.Add(b);
            }
            return blocks;
        }

        /// <summary>The widths in characters of the table's columns (longest single-column cell, at least 4).</summary>
        public int[] Widths()
        {
            int[] widths = Enumerable.Repeat(4, Cols).ToArray();
            foreach (Cell cell in Rows.SelectMany(r => r).Where(x => x.Span == 1))
            {
                widths[cell.Col] = Math.Max(widths[cell.Col], cell.Text.Trim().Length);
            }
            return widths;
        }

        /// <summary>Lays the blocks out as lines of (character column, text) runs, wrapping the last run of a line at wrap characters.</summary>
        public static List<List<Cell>> Lines(List<Block> blocks, int wrap)
        {
            List<List<Cell>> lines = new List<List<Cell>>();
            foreach (Block b in blocks)
            {
                List<List<Cell>> rows = b.Rows ?? new List<List<Cell>> { new List<Cell> { new Cell { Text = b.Text } } };
                int[] start = new int[b.Cols + 1];
                int[] widths = b.Rows == null ? new int[0] : b.Widths();
                for (int c = 0; c < widths.Length; c++)
                {
                    start[c + 1] = start[c] + widths[c] + 2;
                }
                foreach (List<Cell> row in rows)
                {
                    List<Cell> line = row.Where(x => x.Text.Trim().Length > 0).Select(x => new Cell { Col = start[x.Col], Text = x.Text.Trim() }).ToList();
                    lines.Add(line);
                    Cell last = line.LastOrDefault();
                    while (last != null && last.Text.Length > Math.Max(10, wrap - last.Col))
                    {
                        int room = Math.Max(10, wrap - last.Col);
                        int cut = last.Text.LastIndexOf(' ', room);
                        cut = cut <= 0 ? room : cut;
                        Cell rest = new Cell { Col = last.Col, Text = last.Text.Substring(cut).Trim() };
                        last.Text = last.Text.Substring(0, cut);
                        lines.Add(new List<Cell> { rest });
                        last = rest;
                    }
                }
            }
            return lines;
        }

        /// <summary>The blocks as a sheet: one row of cell texts per paragraph or table row.</summary>
        public static List<string[]> Sheet(List<Block> blocks)
        {
            List<string[]> sheet = new List<string[]>();
            foreach (Block b in blocks)
            {
                if (b.Rows == null)
                {
                    sheet.Add(new[] { b.Text });
                    continue;
                }
                foreach (List<Cell> row in b.Rows)
                {
                    string[] cells = new string[b.Cols];
                    row.ForEach(x => cells[x.Col] = x.Text);
                    sheet.Add(cells);
                }
            }
            return sheet;
        }

        private static string Flat(string text) => (text ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ').Replace('\t', ' ');
    }

    /// <summary>A table cell (Col, Span) or a line run (Col in characters).</summary>
    internal sealed class Cell
    {
        public int Col;
        public int Span;
        public string Text;
    }

    /// <summary>The format writers.</summary>
    internal static class Writers
    {
        /// <summary>PDF 1.4: Helvetica (WinAnsiEncoding) text, US Letter pages, each run placed at its column.</summary>
        public static void Pdf(List<Block> blocks, Stream stream)
        {
            int widest = blocks.Where(b => b.Rows != null).Select(b => b.Widths().Sum() + 2 * b.Cols).DefaultIfEmpty(0).Max();
            // The stub picks its own font size, between 5 and 10 points, so the widest table fits
            // 540 points of line. For example, a table 60 characters wide gives 540 / (60 × 0.55)
            // ≈ 16.4, which is clamped to 10. It also uses US Letter pages with fixed 36-point
            // margins. ComponentOne takes the fonts and page size from the document's styles and
            // page settings instead.
            double size = Math.Max(5.0, Math.Min(10.0, 540.0 / (Math.Max(widest, 1) * 0.55)));
            double charWidth = size * 0.55, leading = size * 1.3;
            List<List<Cell>> lines = Block.Lines(blocks, (int)(540 / charWidth));
            int perPage = (int)(720 / leading);
            int pages = Math.Max(1, (lines.Count + perPage - 1) / perPage);
            List<string> objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(p => (4 + 2 * p) + " 0 R")) + "] /Count " + pages + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            Encoding ansi = Encoding.GetEncoding(1252);
            for (int p = 0; p < pages; p++)
            {
                StringBuilder content = new StringBuilder();
                for (int i = p * perPage; i < Math.Min(lines.Count, (p + 1) * perPage); i++)
                {
                    foreach (Cell run in lines[i])
                    {
                        content.Append(string.Format(CultureInfo.InvariantCulture, "BT /F1 {0:0.##} Tf {1:0.##} {2:0.##} Td (", size, 36 + run.Col * charWidth, 756 - (i - p * perPage) * leading));
                        foreach (byte c in ansi.GetBytes(run.Text))
                        {
                            content.Append(c < 32 || c > 126 ? "\\" + Convert.ToString(c, 8).PadLeft(3, '0') : c == '(' || c == ')' || c == '\\' ? "\\" + (char)c : ((char)c).ToString());
                        }
                        content.Append(") Tj ET\n");
                    }
                }
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "endstream");
            }
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append(o.ToString("D10")).Append(" 00000 n \n"));
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            byte[] bytes = Encoding.ASCII.GetBytes(pdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>EMF: one picture, Courier New 12 px text runs (EMR_EXTTEXTOUTW), 8 px per character.</summary>
        public static void Emf(List<Block> blocks, Stream stream)
        {
            const int charWidth = 8, leading = 16, margin = 16;
            int widest = blocks.Where(b => b.Rows != null).Select(b => b.Widths().Sum() + 2 * b.Cols).DefaultIfEmpty(0).Max();
            List<List<Cell>> lines = Block.Lines(blocks, Math.Max(100, widest));
            int width = 2 * margin + charWidth * Math.Max(1, lines.SelectMany(l => l).Select(r => r.Col + r.Text.Length).DefaultIfEmpty(1).Max());
            int height = 2 * margin + leading * Math.Max(1, lines.Count);
            MemoryStream body = new MemoryStream();
            BinaryWriter w = new BinaryWriter(body);
            int records = 0;
            Action<int, int> record = (type, size) =>
            {
                w.Write(type);
                w.Write(size);
                records++;
            };
            record(18, 12);
            w.Write(1);
            record(82, 104);
            w.Write(1);
            foreach (int v in new[] { -12, 0, 0, 0, 400 })
            {
                w.Write(v);
            }
            w.Write(new byte[] { 0, 0, 0, 1, 0, 0, 0, 0x31 });
            w.Write(Encoding.Unicode.GetBytes("Courier New".PadRight(32, '\0')));
            record(37, 12);
            w.Write(1);
            for (int i = 0; i < lines.Count; i++)
            {
                foreach (Cell run in lines[i])
                {
                    int x = margin + run.Col * charWidth, y = margin + i * leading, n = run.Text.Length, padded = (2 * n + 3) / 4 * 4;
                    record(84, 76 + padded + 4 * n);
                    foreach (int v in new[] { x, y, x + n * charWidth, y + leading, 1 })
                    {
                        w.Write(v);
                    }
                    w.Write(1f);
                    w.Write(1f);
                    foreach (int v in new[] { x, y, n, 76, 0, 0, 0, 0, 0, 76 + padded })
                    {
                        w.Write(v);
                    }
                    w.Write(Encoding.Unicode.GetBytes(run.Text.PadRight(padded / 2, '\0')));
                    for (int k = 0; k < n; k++)
                    {
                        w.Write(charWidth);
                    }
                }
            }
            record(14, 20);
            w.Write(0);
            w.Write(16);
            w.Write(20);
            w.Flush();
            BinaryWriter h = new BinaryWriter(stream);
            // EMR_HEADER: bounds in pixels, frame in 0.01 mm at 96 dpi, an A4 reference device.
            foreach (int v in new[] { 1, 88, 0, 0, width - 1, height - 1, 0, 0, width * 2646 / 100, height * 2646 / 100, 0x464D4520, 0x10000, 88 + (int)body.Length, records + 1 })
            {
                h.Write(v);
            }
            h.Write((short)2);
            h.Write((short)0);
            foreach (int v in new[] { 0, 0, 0, 794, 1123, 210, 297 })
            {
                h.Write(v);
            }
            h.Write(body.ToArray());
            h.Flush();
        }

        /// <summary>Excel 97-2003: a BIFF8 workbook of one sheet of text cells (LABEL) in an OLE2 compound file.</summary>
        public static void Xls(List<Block> blocks, Stream stream)
        {
            List<string[]> sheet = Block.Sheet(blocks);
            int cols = Math.Max(1, sheet.Select(r => r.Length).DefaultIfEmpty(1).Max());
            MemoryStream book = new MemoryStream();
            BinaryWriter w = new BinaryWriter(book);
            Action<int, byte[]> rec = (type, data) =>
            {
                w.Write((ushort)type);
                w.Write((ushort)data.Length);
                w.Write(data);
            };
            Func<object[], byte[]> pack = values =>
            {
                MemoryStream m = new MemoryStream();
                BinaryWriter b = new BinaryWriter(m);
                foreach (object v in values)
                {
                    if (v is int)
                    {
                        b.Write((int)v);
                    }
                    else if (v is short)
                    {
                        b.Write((short)v);
                    }
                    else if (v is byte)
                    {
                        b.Write((byte)v);
                    }
                    else
                    {
                        b.Write(Encoding.Unicode.GetBytes((string)v));
                    }
                }
                return m.ToArray();
            };
            Func<short, byte[]> bof = dt => pack(new object[] { (short)0x600, dt, (short)0x0DBB, (short)0x07CC, 0, 6 });
            rec(0x0809, bof(5));
            rec(0x0042, pack(new object[] { (short)1200 }));
            rec(0x003D, pack(new object[] { (short)0, (short)0, (short)0x3000, (short)0x2000, (short)0x38, (short)0, (short)0, (short)1, (short)600 }));
            for (int i = 0; i < 4; i++)
            {
                rec(0x0031, pack(new object[] { (short)200, (short)0, (short)0x7FFF, (short)400, (short)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)5, (byte)1, "Arial" }));
            }
            for (int i = 0; i < 16; i++)
            {
                rec(0x00E0, pack(new object[] { (short)0, (short)0, (short)(i < 15 ? 0xFFF5 : 1), (byte)0x20, (byte)0, (byte)0, (byte)(i < 15 ? 0xF4 : 0), 0, 0, (short)0x20C0 }));
            }
            rec(0x0293, pack(new object[] { unchecked((short)0x8000), (byte)0, (byte)0xFF }));
            int boundSheet = (int)book.Length + 4;
            rec(0x0085, pack(new object[] { 0, (short)0, (byte)8, (byte)1, "HumiCalc" }));
            rec(0x000A, new byte[0]);
            int sheetStart = (int)book.Length;
            rec(0x0809, bof(0x10));
            for (int c = 0; c < cols; c++)
            {
                int chars = Math.Min(60, Math.Max(10, sheet.Where(r => c < r.Length && r[c] != null && (r.Length > 1 || c > 0)).Select(r => r[c].Length + 2).DefaultIfEmpty(10).Max()));
                rec(0x007D, pack(new object[] { (short)c, (short)c, (short)(chars * 256), (short)15, (short)0, (short)0 }));
            }
            rec(0x0200, pack(new object[] { 0, sheet.Count, (short)0, (short)cols, (short)0 }));
            for (int r = 0; r < sheet.Count; r++)
            {
                for (int c = 0; c < sheet[r].Length; c++)
                {
                    string text = sheet[r][c];
                    if (!string.IsNullOrEmpty(text))
                    {
                        text = text.Length > 255 ? text.Substring(0, 255) : text;
                        rec(0x0204, pack(new object[] { (short)r, (short)c, (short)15, (short)text.Length, (byte)1, text }));
                    }
                }
            }
            rec(0x023E, pack(new object[] { (short)0x06B6, (short)0, (short)0, (short)0x40, (short)0, (short)0, (short)0, 0 }));
            rec(0x000A, new byte[0]);
            book.Position = boundSheet;
            w.Write(sheetStart);
            w.Flush();
            book.Seek(0, SeekOrigin.End);
            while (book.Length < 4096 || book.Length % 512 != 0)
            {
                book.WriteByte(0);
            }
            WriteCompoundFile(stream, "Workbook", book.ToArray());
        }

        /// <summary>An OLE2 compound file (512-byte sectors) holding one stream of at least 4096 bytes.</summary>
        private static void WriteCompoundFile(Stream stream, string name, byte[] data)
        {
            const int free = -1, end = -2, fatSect = -3;
            int dataSectors = data.Length / 512;
            int fatSectors = 1;
            while (fatSectors * 128 < dataSectors + fatSectors + 1)
            {
                fatSectors++;
            }
            int dirSector = dataSectors + fatSectors;
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
            w.Write(new byte[16]);
            foreach (short v in new short[] { 0x3E, 3, -2, 9, 6, 0, 0, 0 })
            {
                w.Write(v);
            }
            foreach (int v in new[] { 0, fatSectors, dirSector, 0, 4096, end, 0, end, 0 })
            {
                w.Write(v);
            }
            for (int i = 0; i < 109; i++)
            {
                w.Write(i < fatSectors ? dataSectors + i : free);
            }
            w.Write(data);
            for (int i = 0; i < fatSectors * 128; i++)
            {
                w.Write(i < dataSectors - 1 ? i + 1 : i == dataSectors - 1 ? end : i < dirSector ? fatSect : i == dirSector ? end : free);
            }
            Action<string, byte, int, int, int> entry = (entryName, type, child, start, size) =>
            {
                w.Write(Encoding.Unicode.GetBytes(entryName.PadRight(32, '\0')));
                w.Write((short)(entryName.Length == 0 ? 0 : entryName.Length * 2 + 2));
                w.Write(type);
                w.Write((byte)1);
                w.Write(free);
                w.Write(free);
                w.Write(child);
                w.Write(new byte[36]);
                w.Write(start);
                w.Write(size);
                w.Write(0);
            };
            entry("Root Entry", 5, 1, end, 0);
            entry(name, 2, free, 0, data.Length);
            entry("", 0, free, 0, 0);
            entry("", 0, free, 0, 0);
            w.Flush();
        }

        /// <summary>Excel (.xlsx): one worksheet of inline-string cells.</summary>
        public static void Xlsx(List<Block> blocks, Stream stream)
        {
            List<string[]> sheet = Block.Sheet(blocks);
            StringBuilder rows = new StringBuilder();
            for (int r = 0; r < sheet.Count; r++)
            {
                rows.Append("<row r=\"").Append(r + 1).Append("\">");
                for (int c = 0; c < sheet[r].Length; c++)
                {
                    if (!string.IsNullOrEmpty(sheet[r][c]))
                    {
                        string col = c < 26 ? ((char)('A' + c)).ToString() : (char)('A' + c / 26 - 1) + ((char)('A' + c % 26)).ToString();
                        rows.Append("<c r=\"").Append(col).Append(r + 1).Append("\" t=\"inlineStr\"><is><t xml:space=\"preserve\">").Append(Xml(sheet[r][c])).Append("</t></is></c>");
                    }
                }
                rows.Append("</row>");
            }
            const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            const string type = "application/vnd.openxmlformats-officedocument.spreadsheetml.";
            Zip(stream, "xl/workbook.xml", type + "sheet.main+xml",
                "<workbook xmlns=\"" + main + "\" xmlns:r=\"" + Rel + "\"><sheets><sheet name=\"HumiCalc\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                "xl/worksheets/sheet1.xml", type + "worksheet+xml",
                "<worksheet xmlns=\"" + main + "\"><sheetData>" + rows + "</sheetData></worksheet>",
                "xl/_rels/workbook.xml.rels", null,
                Rels("rId1", "worksheet", "worksheets/sheet1.xml"));
        }

        /// <summary>Word (.docx): paragraphs and bordered tables.</summary>
        public static void Docx(List<Block> blocks, Stream stream)
        {
            // Every paragraph here is set in Arial, 10 pt for body text and 8 pt inside tables
            // (w:sz counts half-points, so 20 and 16). The real DOCX export uses the document's
            // own fonts and sizes.
            const string run = "<w:p><w:r><w:rPr><w:rFonts w:ascii=\"Arial\" w:hAnsi=\"Arial\"/><w:sz w:val=\"{0}\"/></w:rPr><w:t xml:space=\"preserve\">{1}</w:t></w:r></w:p>";
            StringBuilder body = new StringBuilder();
            foreach (Block b in blocks)
            {
                if (b.Rows == null)
                {
                    body.Append(string.Format(run, 20, Xml(b.Text)));
                    continue;
                }
                int[] widths = b.Widths();
                int[] twips = widths.Select(x => 9600 * x / Math.Max(1, widths.Sum())).ToArray();
                body.Append("<w:tbl><w:tblPr><w:tblBorders>");
                foreach (string side in new[] { "top", "left", "bottom", "right", "insideH", "insideV" })
                {
                    body.Append("<w:").Append(side).Append(" w:val=\"single\" w:sz=\"4\" w:space=\"0\" w:color=\"000000\"/>");
                }
                body.Append("</w:tblBorders></w:tblPr><w:tblGrid>");
                body.Append(string.Concat(twips.Select(t => "<w:gridCol w:w=\"" + t + "\"/>"))).Append("</w:tblGrid>");
                foreach (List<Cell> row in b.Rows)
                {
                    body.Append("<w:tr>");
                    foreach (Cell cell in row)
                    {
                        body.Append("<w:tc><w:tcPr><w:tcW w:w=\"").Append(twips.Skip(cell.Col).Take(cell.Span).Sum()).Append("\" w:type=\"dxa\"/>");
                        body.Append(cell.Span > 1 ? "<w:gridSpan w:val=\"" + cell.Span + "\"/>" : "").Append("</w:tcPr>");
                        body.Append(string.Format(run, 16, Xml(cell.Text))).Append("</w:tc>");
                    }
                    body.Append("</w:tr>");
                }
                body.Append("</w:tbl>");
            }
            body.Append("<w:p/>");
            Zip(stream, "word/document.xml", "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml",
                "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>" + body + "</w:body></w:document>");
        }

        /// <summary>RTF: paragraphs and bordered table rows, non-ASCII as \u escapes.</summary>
        public static void Rtf(List<Block> blocks, Stream stream)
        {
            // The RTF output likewise uses fixed Arial at 9 pt (\fs18, in half-points) and 8 pt in
            // table rows (\fs16). It does not use the document's fonts, as ComponentOne's RTF
            // export does.
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fswiss Arial;}}\\fs18\n");
            Func<string, string> text = s => string.Concat(s.Select(c => c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? "\\u" + (short)c + "?" : c.ToString()));
            foreach (Block b in blocks)
            {
                if (b.Rows == null)
                {
                    rtf.Append("\\pard ").Append(text(b.Text)).Append("\\par\n");
                    continue;
                }
                int[] widths = b.Widths();
                int[] right = new int[b.Cols + 1];
                for (int c = 0; c < b.Cols; c++)
                {
                    right[c + 1] = right[c] + 9600 * widths[c] / Math.Max(1, widths.Sum());
                }
                foreach (List<Cell> row in b.Rows)
                {
                    rtf.Append("\\trowd\\trgaph60");
                    foreach (Cell cell in row)
                    {
                        rtf.Append("\\clbrdrt\\brdrs\\brdrw10\\clbrdrl\\brdrs\\brdrw10\\clbrdrb\\brdrs\\brdrw10\\clbrdrr\\brdrs\\brdrw10\\cellx").Append(right[cell.Col + cell.Span]);
                    }
                    rtf.Append("\n\\pard\\intbl\\fs16 ").Append(string.Concat(row.Select(x => text(x.Text) + "\\cell "))).Append("\\row\n");
                }
                rtf.Append("\\pard\\fs18\n");
            }
            byte[] bytes = Encoding.ASCII.GetBytes(rtf.Append("}\n").ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private const string Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        private static string Rels(string id, string type, string target) => "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"" + id + "\" Type=\"" + Rel + "/" + type + "\" Target=\"" + target + "\"/></Relationships>";

        /// <summary>An OOXML package: the first part is the main document; parts are (name, content type or null, xml) triples.</summary>
        private static void Zip(Stream stream, params string[] parts)
        {
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                Action<string, string> add = (name, xml) =>
                {
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                    {
                        writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n" + xml);
                    }
                };
                StringBuilder types = new StringBuilder("<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">");
                types.Append("<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>");
                for (int i = 0; i < parts.Length; i += 3)
                {
                    types.Append(parts[i + 1] == null ? "" : "<Override PartName=\"/" + parts[i] + "\" ContentType=\"" + parts[i + 1] + "\"/>");
                }
                add("[Content_Types].xml", types + "</Types>");
                add("_rels/.rels", Rels("rId1", "officeDocument", parts[0]));
                for (int i = 0; i < parts.Length; i += 3)
                {
                    add(parts[i], parts[i + 2]);
                }
            }
        }

        private static string Xml(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s ?? "")
            {
                sb.Append(c == '&' ? "&amp;" : c == '<' ? "&lt;" : c == '>' ? "&gt;" : c == '"' ? "&quot;" : c < ' ' ? " " : c.ToString());
            }
            return sb.ToString();
        }
    }
}
