using System;
using Borland.Vcl;

namespace NorsaRen
{
    public partial class TReportListView
    {
        /// <summary>The table behind the view: cells, headers, column settings and sort state.</summary>
        internal TRLData FRLData;

        /// <summary>
        /// The row editor of EditRowEntries: on ContainerForm, or on a form of its own captioned
        /// FormCaption, one edit per column labelled by its header, holding the cell's text (check
        /// columns without their mark). An empty cell starts with the default value of its column
        /// format, which OnRequestEditFormat may change for the cell. Password columns show '*'.
        /// Enter in an edit or the OK button closes the form with mrOk, Cancel (or closing the
        /// window) with mrCancel; a button whose caption is empty is left out. The form is shown
        /// modally at PosLeft, PosTop; on mrOk the texts are written to the row. Returns the modal
        /// result.
        /// </summary>
        internal int EditRowEntriesIntern(int Row, TForm ContainerForm, int PosLeft, int PosTop, string FormCaption, string ButOKCaption, string ButCancelCaption)
        {
            int n = FRLData.FNrOfCols;
            TForm form = ContainerForm ?? new TForm(null) { Caption = FormCaption };
            var labels = new TLabel[n];
            var edits = new TEdit[n];
            int labelWidth = 0, y = 8;
            for (int c = 1; c <= n; c++)
            {
                labels[c - 1] = new TLabel(form) { Parent = form, Caption = ShortStrToStr(FRLData.FColName[c - 1].Data) };
                labelWidth = Math.Max(labelWidth, labels[c - 1].Width);
            }
            for (int c = 1; c <= n; c++)
            {
                string text = ShortStrToStr(FRLData.GetElem(c, Row).Data);
                if (text == "")
                {
                    string fmt = ShortStrToStr(FRLData.FColumnFormat[c - 1].Data);
                    FOnRequestEdFmt?.Invoke(this, c, Row, ref fmt);
                    text = DefaultValueOfFormat(c, Row, fmt);
                }
                TEdit e = new TEdit(form) { Parent = form, Text = text };
                e.SetBounds(16 + labelWidth, y, Math.Max(120, base.get_ColWidths(c - 1)), e.Height);
                if (FColumnIsPwd[c - 1]) e.PasswordChar = '*';
                e.OnKeyPress = new TKeyPressEvent(EdRowKeyPress);
                labels[c - 1].SetBounds(8, y + 3, labels[c - 1].Width, labels[c - 1].Height);
                edits[c - 1] = e;
                y += e.Height + 6;
            }
            int right = 8;
            foreach (TEdit e in edits) right = Math.Max(right, e.Left + e.Width);
            TSpeedButton ok = null, cancel = null;
            if (ButCancelCaption != "")
            {
                cancel = new TSpeedButton(form) { Parent = form, Caption = ButCancelCaption, OnClick = new TNotifyEvent(EdRowCancelClick) };
                cancel.SetBounds(right - 75, y + 4, 75, 25);
            }
            if (ButOKCaption != "")
            {
                ok = new TSpeedButton(form) { Parent = form, Caption = ButOKCaption, OnClick = new TNotifyEvent(EdRowOKClick) };
                ok.SetBounds(right - (cancel == null ? 75 : 158), y + 4, 75, 25);
            }
            FSBERCancel = cancel;
            if (ContainerForm == null) form.SetBounds(PosLeft, PosTop, right + 8, y + 37);
            else form.SetBounds(PosLeft, PosTop, form.Width, form.Height);
            FContainerForm = form;
            int result = form.ShowModal();
            if (result == (int)TModalResult.mrOk)
            {
                for (int c = 1; c <= n; c++)
                    FRLData.SetElem(c, Row, StrToShortStr(edits[c - 1].Text));
                Changed();
                Paint();
            }
            FContainerForm = null;
            FSBERCancel = null;
            if (ContainerForm == null) form.Free();
            else
            {
                foreach (TLabel l in labels) l.Free();
                foreach (TEdit e in edits) e.Free();
                ok?.Free();
                cancel?.Free();
            }
            return result;
        }

        /// <summary>The default value the column format Format gives the cell (the column's own format is put back).</summary>
        private string DefaultValueOfFormat(int ACol, int ARow, string Format)
        {
            TColFmtString own = FRLData.FColumnFormat[ACol - 1];
            FRLData.FColumnFormat[ACol - 1].Data = CopyShortStr(StrToShortStr(Format).Data, 80);
            try
            {
                return FRLData.GetCellDefaultValue(ACol, ARow);
            }
            finally
            {
                FRLData.FColumnFormat[ACol - 1] = own;
            }
        }
    }
}
