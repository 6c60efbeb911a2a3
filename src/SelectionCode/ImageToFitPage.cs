/*
 * Scales an iTextSharp image to fit an A4 or A3 page area, chosen by NewPdfOnly.isA4. SetImgSize
 * finds and applies the fitting whole percent. FitImage stops there when NewPdfOnly.isPDF is set,
 * and otherwise rescales from that percent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iTextSharp.text;

namespace SelectionCode
{
    /// <summary>
    /// 自動調整 pdf 裡的圖示大小。
    /// </summary>
    public class ImageToFitPage
    {
        public static void FitImage(Image img, int imgAlign, string specMemo = "")
        {
            if (NewPdfOnly.isPDF)
            { SetImgSize(img, specMemo); return; }

            Int32 i = SetImgSize(img);
            // 以下為依比例再調整 pdf 待列印的物件大小的 Code
            List<int> percentage = new List<int>() { 5, 7, 10, 12, 15, 18, 20, 23, 25, 28, 30 };
            // i is between 0 and 100, so i / 10 indexes entries 0 to 10 of the 11-entry list. For
            // example, i = 45 picks 15, giving a factor of 0.60.
            float percentageSize = ((i + percentage[i / 10]) * 0.01f);
            img.ScaleAbsoluteHeight(img.Height * percentageSize);
            img.ScaleAbsoluteWidth(img.Width * percentageSize);
        }

        public static Int32 SetImgSize(Image img, string specMemo = "")
        {
            Int32 i;
            double sizeWidth = iTextSharp.text.PageSize.A4.Width - 70, sizeHeight = iTextSharp.text.PageSize.A4.Height - 300; //Adjust ScalePercent

            if (!NewPdfOnly.isA4)
                sizeWidth = iTextSharp.text.PageSize.A3.Width - 70;

            if (!NewPdfOnly.isA4)
                sizeHeight = iTextSharp.text.PageSize.A3.Height - 300;

            // Counts down from 100% until both sides fit. If nothing fits even at 1%, the loop
            // ends with i = 0.
            for (i = 100; i >= 1; i--)
            {
                if (((img.Width * 0.01 * i <= sizeWidth) && (img.Height * 0.01 * i <= sizeHeight)))
                { break; }
            }

            // These two values replace the computed percent even if the image then overflows.
            switch (specMemo)
            {
                case "ControlStructure": i = 41; break;
                case "ControlWiring": i = 51; break;
            }

            img.ScaleAbsolute((float)(img.Width * i * 0.01), (float)(img.Height * i * 0.01));
            return i;
        }
    }
}
