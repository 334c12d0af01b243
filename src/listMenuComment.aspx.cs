/*
 * Lists the menu comments of one product level as an HTML table, and can first add new menu
 * comments built from products. Every load sets a default language in session, opens a MySQL
 * connection and loads label text from a language XML file. On the first load (not postback) it
 * reads productLevelId, checkData and page from the query string and writes the generated table
 * into the result element. When checkData is present, checkForInsert chains three lookups
 * (existing comments, comment groups, their departments) into comma-joined ID strings, fetches
 * matching products and inserts them as menu comments. All service calls share one connection,
 * which Page_Unload closes.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using POSMySQL.POSControl;
using MySql.Data.MySqlClient;
using ClsService;
using ClsModel;
using ClsGenTable;

using pRoMiSeLanguage;
using System.Collections.Generic;

public partial class MenuCommentSetting_listMenuComment : System.Web.UI.Page
{

    private CDBUtil db = new CDBUtil();
    /// <summary>
    /// Replaced by connectDB on every load and closed in Page_Unload, so each request gets its own
    /// connection.
    /// </summary>
    private MySqlConnection conn = new MySqlConnection();
    private MenuCommentService menuCommentService = new MenuCommentService();
    private ProductGroupService groupService = new ProductGroupService();
    private ProductDeptService deptService = new ProductDeptService();
    private ProductLevelService productLevelService = new ProductLevelService();
    private ProductsService productService = new ProductsService();
    private ProductPriceService priceService = new ProductPriceService();
    private genTable generate = new genTable();
    /// <summary>
    /// Filled by callLanguageXml with seven translated labels at indices 0 to 6, then handed to the
    /// table generator, so callLanguageXml must run before createTableMenuComment.
    /// </summary>
    private List<string> txtLabel = new List<string>();

    protected void connectDB()
    {
        String server = "";
        String database = "";

        server = System.Web.Configuration.WebConfigurationManager.AppSettings["DBServer"].ToString();
        database = System.Web.Configuration.WebConfigurationManager.AppSettings["DBName"].ToString();

        conn = db.EstablishConnection(server, database);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
         // Defaults the language to 2 when the session has none, so the check below passes on
         // every request.
         if (Session["LangID"] == null)
         {
             Session["LangID"] = 2;
         }

        if (Session["LangID"] != null)
        {
            int lang = Convert.ToInt32(Session["LangID"]);
            // The connection must be open before checkForInsert and createTableMenuComment, which
            // both pass conn to the services.
            connectDB();
            callLanguageXml();
            if (!Page.IsPostBack)
            {
                int productLevelId = 0;
                if (Request.QueryString.Get("productLevelId") != null)
                {
                    // An absent productLevelId leaves 0; a non-numeric value makes Convert.ToInt32
                    // throw a FormatException.
                    productLevelId = Convert.ToInt32(Request.QueryString.Get("productLevelId"));
                }
                if (Request.QueryString.Get("checkData") != null)
                {
                    // Runs before the table is built, so newly inserted comments already appear in
                    // the table this request returns.
                    checkForInsert(productLevelId);
                }
                result.InnerHtml = createTableMenuComment(lang,productLevelId);
            }
        }

    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        conn.Close();
    }

    //***** Create Data Table MenuComment *****//
    protected String createTableMenuComment(int lang, int productLevelId)
    {
        int page = 1;
        List<ClsMenuCommentModel> menuCommentModel = menuCommentService.getMenuCommentByProductLevel(db, conn, productLevelId);
        List<ClsProductLevelModel> productLevelModel = productLevelService.getProductLevel(db, conn, productLevelId);
        List<ClsProductsModel> productModel = productService.getProductsByID(db, conn, -1);
        List<ClsProductPriceModel> productPriceModel = priceService.getProductPriceByProductID(db, conn, -1);
        if(Request.QueryString.Get("page") != null)
        {
            // Without a page parameter the table starts at page 1.
            page = Convert.ToInt32(Request.QueryString.Get("page"));
        }
        return generate.createMenuCommentTable(menuCommentModel,productLevelModel,productModel,productPriceModel, txtLabel, lang, page);
    }
    //***** End Create Data Table MenuComment *****//

    protected void checkForInsert(int productLevelId)
    {
        String productId = "";
        String productGroupId = "";
        String productDeptId = "";
        int countList = 0;
        ClsMenuCommentModel insertModel = new ClsMenuCommentModel();
        List<ClsMenuCommentModel> insertMenuCommentList = new List<ClsMenuCommentModel>();

        // Joins all existing comment IDs with commas; countList skips the comma before the first
        // one, e.g. IDs 5, 7, 9 give "5,7,9", and an empty result leaves "".
        List<ClsMenuCommentModel> menuCommentModel = menuCommentService.getMenuComment(db, conn, -1);
        countList = 0;
        for (int i = 0; i < menuCommentModel.Count; i++)
        {
            countList++;
            if (countList != 1)
            {
                productId += ",";
            }
            productId += menuCommentModel[i].MenuCommentID;
        }

        // Same joining pattern for the groups of this product level; the string then feeds the
        // department lookup.
        List<ClsProductGroupModel> menuCommentGroupModel = groupService.getProductGroupIsCommentByProductLevel(db, conn, productLevelId);
        countList = 0;
        for (int i = 0; i < menuCommentGroupModel.Count; i++)
        {
            countList++;
            if (countList != 1)
            {
                productGroupId += ",";
            }
            productGroupId += menuCommentGroupModel[i].ProductGroupID;
        }

        List<ClsProductDeptModel> menuCommentDeptModel = deptService.getProductDeptByProductGroup(db, conn, productGroupId);
        countList = 0;
        for (int i = 0; i < menuCommentDeptModel.Count; i++)
        {
            countList++;
            if (countList != 1)
            {
                productDeptId += ",";
            }
            productDeptId += menuCommentDeptModel[i].ProductDeptID;
        }

        // Both comma-joined strings are passed together: the departments found above and the
        // existing comment IDs.
        List<ClsProductsModel> productModel = productService.getProductsByProductDept(db, conn, productDeptId, productId);
        for (int i = 0; i < productModel.Count; i++)
        {    
            insertModel = new ClsMenuCommentModel();
            if (productModel[i].ProductID.ToString() != "")
            {
                // Each new comment takes the product's ID as its own MenuCommentID.
                insertModel.MenuCommentID = productModel[i].ProductID;
            }
            else
            {
                insertModel.MenuCommentID = 0;
            }
            if (productLevelId.ToString() != "")
            {
                insertModel.ProductLevelID = productLevelId;
            }
            else
            {
                insertModel.ProductLevelID = 0;
            }
            // Only name slot 0 gets the product name; the other three name slots are blank and
            // ordering starts at 0.
            insertModel.MenuCommentName_0 = productModel[i].ProductName;
            insertModel.MenuCommentName_1 = "";
            insertModel.MenuCommentName_2 = "";
            insertModel.MenuCommentName_3 = "";
            insertModel.MenuCommentOrdering = 0;
            insertMenuCommentList.Add(insertModel);
        }
        // The insert call is skipped when no products came back, so an empty list is never sent.
        if (insertMenuCommentList.Count > 0)
        {
            menuCommentService.insertMenuComment(db, conn, insertMenuCommentList);
        }
    }

    protected void callLanguageXml()
    {
        int lang = Convert.ToInt32(Session["LangID"]);
        string fileName = "Language05.xml";
        // Builds the file path as the application's physical root plus \Resources\Language05.xml.
        string path = Request.PhysicalApplicationPath;
        path += "\\Resources\\";
        path += fileName;

        List<Language_Data> txt = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(40009, -1, -1, lang, path);

        // Needs at least eight entries in txt: entry 0 goes to Label1, entries 1 to 7 go to
        // txtLabel; fewer throws an ArgumentOutOfRangeException.
        Label1.Text = txt[0].Lang;

        txtLabel.Insert(0, txt[1].Lang);
        txtLabel.Insert(1, txt[2].Lang);
        txtLabel.Insert(2, txt[3].Lang);
        txtLabel.Insert(3, txt[4].Lang);
        txtLabel.Insert(4, txt[5].Lang);
        txtLabel.Insert(5, txt[6].Lang);
        txtLabel.Insert(6, txt[7].Lang);
    }
}
