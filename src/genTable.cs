/*
 * Renders one page of menu comments as an HTML table and follows it with a pager. For each comment
 * it looks up the level name, product name and price in lists the caller has already loaded. The
 * caller must pass at least seven labels.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ClsModel;

namespace ClsGenTable
{
    public class genTable
    {
        private const int pageSize = 20;

        // Labels: number, name, level, product, price, ordering, then the pager's "page".
        public String createMenuCommentTable(List<ClsMenuCommentModel> menuComments, List<ClsProductLevelModel> productLevels, List<ClsProductsModel> products, List<ClsProductPriceModel> prices, List<string> txtLabel, int lang, int page)
        {
            StringBuilder html = new StringBuilder("<table><tr>");
            for (int i = 0; i < 6; i++)
            {
                html.Append("<th>" + txtLabel[i] + "</th>");
            }
            html.Append("</tr>");
            // Pages start at 1 and hold 20 rows each. Page 2 shows indexes 20 to 39, numbered 21
            // to 40. A page past the end shows only the header row.
            for (int i = (page - 1) * pageSize; i < menuComments.Count && i < page * pageSize; i++)
            {
                ClsMenuCommentModel comment = menuComments[i];
                // LangID 1 to 4 show MenuCommentName_0 to _3; an empty name falls back to _0.
                String[] names = { comment.MenuCommentName_0, comment.MenuCommentName_1, comment.MenuCommentName_2, comment.MenuCommentName_3 };
                // A lang outside 1 to 4 throws on the array index.
                html.Append("<tr><td>" + (i + 1) + "</td><td>" + (names[lang - 1] != "" ? names[lang - 1] : names[0]));
                html.Append("</td><td>" + productLevels.Find(l => l.ProductLevelID == comment.ProductLevelID)?.ProductLevelName);
                // Find returns null when no product matches, and ?. then leaves the cell empty.
                html.Append("</td><td>" + products.Find(p => p.ProductID == comment.MenuCommentID)?.ProductName);
                html.Append("</td><td>" + prices.Find(p => p.ProductID == comment.MenuCommentID)?.ProductPrice);
                html.Append("</td><td>" + comment.MenuCommentOrdering + "</td></tr>");
            }
            html.Append("</table>" + txtLabel[6]);
            // There is one page number per 20 rows, so 45 comments give pages 1 to 3, with the
            // current page shown as plain text. An empty list gives no page numbers, so
            // menuComments[0] is read only when at least one row exists.
            for (int p = 1; (p - 1) * pageSize < menuComments.Count; p++)
            {
                html.Append(p == page ? " " + p : " <a href=\"listMenuComment.aspx?productLevelId=" + menuComments[0].ProductLevelID + "&amp;page=" + p + "\">" + p + "</a>");
            }
            return html.ToString();
        }
    }
}
