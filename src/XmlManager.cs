/*
 * Keeps a list of shopping sites in one XML file and moves each site's settings between that file
 * and a set of static fields. getSiteNames loads the file, or creates it with an empty Sites root
 * if it is missing, and passes each site's name and URL to SiteParser.Buttons. getSite loads one
 * site into the static fields and the two category dictionaries, and getConfigurationStrings
 * copies values from Configuration into the same fields. addSite writes those fields back, either
 * updating the site of the same name or appending a new one, and then saves. deleteSite removes a
 * site from whichever document was loaded last, and pattern text is stored in CDATA sections so
 * its characters stay literal.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;


namespace OnlineShopping
{
    /// <summary>
    /// One instance holds the parsed document and the two dictionaries. The site fields are static,
    /// so they are shared by every instance and by any other class that reads them. A value set
    /// through one instance is therefore seen by all of them.
    /// </summary>
    public class XmlManager
    {
        public List<string> siteNames = new List<string>();
        public List<string> siteUrls = new List<string>();
        public List<string> staticCats = new List<string>();
        public List<string> staticUrls = new List<string>();
        public List<string> staticSubCats = new List<string>();
        public List<string> staticSubUrls = new List<string>();
        /// <summary>
        /// Every load and save uses this one fixed path. While the file is missing, addSite does
        /// nothing at all and getSite's Load throws. getSiteNames is the only method here that
        /// creates the file.
        /// </summary>
        private const string FileName = @"C:\ProgramData\Team MediaPortal\MediaPortal\OnlineShoppingSites.XML";
        /// <summary>
        /// Fixed categories as name to URL. addSite writes them out and getSite fills them afresh.
        /// </summary>
        public Dictionary<string, string> Categories = new Dictionary<string, string>();
        /// <summary>
        /// Fixed sub-categories as name to URL. This is the SubCategories counterpart of
        /// Categories: addSite writes each entry as a StaticSubCategory element, and getSite clears
        /// and refills it from the file.
        /// </summary>
        public Dictionary<string, string> staticCategories = new Dictionary<string, string>();
        /// <summary>
        /// These fields hold the current site's settings. getSite and getConfigurationStrings fill
        /// them and addSite reads them. When an existing site is updated, an empty string means the
        /// stored value is kept. Each Ident/Reg and Tag/Reg pair is written only when both of its
        /// members are non-empty.
        /// </summary>
        public static string XmlManager_siteName;
        public static string XmlManager_pageUrl;
        public static string XmlManager_siteLogo;
        public static string XmlManager_catUrl;
        public static string XmlManager_strIdent;
        public static string XmlManager_strReg;
        public static string XmlManager_strSubIdent;
        public static string XmlManager_strSubReg;
        public static string XmlManager_subCatUrl;
        public static string XmlManager_listingTag;
        public static string XmlManager_listingReg;
        public static string XmlManager_itemsTag;
        public static string XmlManager_itemsReg;
        public static bool XmlManager_useStaticCats;
        public static bool XmlManager_useStaticSubCats;
        /// <summary>
        /// The document from the most recent load or creation. deleteSite and SaveDoc use it
        /// without reloading, so a save writes back this in-memory copy over the file as it stands
        /// on disk.
        /// </summary>
        XmlDocument doc;

        /// <summary>
        /// Replaces whatever getSite loaded with the values from Configuration, so that a later
        /// addSite writes what the user entered rather than what was stored.
        /// </summary>
        public void getConfigurationStrings()
        {
            XmlManager_siteName = Configuration.Configuration_siteName;
            XmlManager_pageUrl = Configuration.Configuration_siteUrl;
            XmlManager_catUrl = Configuration.Configuration_catUrl;
            XmlManager_siteLogo = Configuration.Configuration_siteLogo;
            XmlManager_strIdent = Configuration.Configuration_strIdent;
            XmlManager_strReg = Configuration.Configuration_strReg;
            XmlManager_strSubIdent = Configuration.Configuration_strSubIdent;
            XmlManager_strSubReg = Configuration.Configuration_strSubReg;
            XmlManager_subCatUrl = Configuration.Configuration_subCatUrl;
            XmlManager_listingTag = Configuration.Configuration_listingTag;
            XmlManager_listingReg = Configuration.Configuration_listingReg;
            XmlManager_itemsTag = Configuration.Configuration_itemsTag;
            XmlManager_itemsReg = Configuration.Configuration_itemsReg;
            XmlManager_useStaticCats = Configuration.Configuration_useStaticCats;
        }

        /// <summary>
        /// If a Site with the same Name exists, it is updated in place. Otherwise a new Site is
        /// appended with Settings, Categories, SubCategories, Listings and Items children. The
        /// document is saved in both cases. If the file does not exist, nothing is loaded, changed
        /// or saved.
        /// </summary>
        public void addSite()
        {
            if (System.IO.File.Exists(XmlManager.FileName))
            {
                doc = new XmlDocument();
                // Loads fresh from disk, so the merge starts from the stored file rather than from
                // a document held by an earlier call.
                doc.Load(XmlManager.FileName);
                // The lookup is by the Name attribute only, and the first matching Site element
                // wins.
                XmlNode site = FindByName(doc, "/Sites/Site", XmlManager_siteName);
                if (site != null)
                {
                    // The existing Site must already carry Url and Logo attributes, because their
                    // values are overwritten here rather than created. An empty field leaves the
                    // stored attribute as it is.
                    if (XmlManager_pageUrl != "")
                    {
                        site.Attributes["Url"].Value = XmlManager_pageUrl;
                    }
                    if (XmlManager_siteLogo != "")
                    {
                        site.Attributes["Logo"].Value = XmlManager_siteLogo;
                    }

                    // Each entry is appended as a new StaticCategory, unless one of that name is
                    // already stored.
                    if (Categories.Count != 0)
                    {
                        // The site must already have a Categories child, because new elements are
                        // appended to it without a null check.
                        XmlNode cats = site.SelectSingleNode("Categories");
                        foreach (KeyValuePair<string, string> item in Categories)
                        {
                            // Existing entries are never overwritten. For example, if the file
                            // stores Books→u1 and Categories holds Books→u2 and Toys→u3, Books is
                            // skipped and keeps u1, and only Toys is appended.
                            if (FindByName(cats, "StaticCategory", item.Key) != null)
                            {
                                continue;
                            }

                            XmlNode newCategory = doc.CreateNode(XmlNodeType.Element, "StaticCategory", "");
                            XmlAttribute attrName = doc.CreateAttribute("Name");
                            XmlAttribute attrUrl = doc.CreateAttribute("Url");

                            attrName.InnerText = item.Key;
                            attrUrl.InnerText = item.Value;

                            newCategory.Attributes.Append(attrName);
                            newCategory.Attributes.Append(attrUrl);

                            cats.AppendChild(newCategory);
                        }
                    }
                    // The category pattern pair is written only when both strings are non-empty.
                    // An empty one leaves both stored elements unchanged.
                    if (XmlManager_strReg != "" && XmlManager_strIdent != "")
                    {
                        XmlNode cats = site.SelectSingleNode("Categories");

                        // A stored CategoryIdent is expected to come with its CategoryReg.
                        if (cats.SelectSingleNode("CategoryIdent") != null)
                        {
                            XmlNode curIdent = cats.SelectSingleNode("CategoryIdent");
                            XmlNode curReg = cats.SelectSingleNode("CategoryReg");
                            // Each value is wrapped in a CDATA node, and that node's OuterXml is
                            // assigned as InnerXml. This replaces the element's whole content with
                            // a single CDATA section, so characters such as < and & in a pattern
                            // are stored literally rather than escaped.
                            XmlCDataSection subIdent = doc.CreateCDataSection(XmlManager_strIdent);
                            XmlCDataSection subReg = doc.CreateCDataSection(XmlManager_strReg);
                            curIdent.InnerXml = subIdent.OuterXml;
                            curReg.InnerXml = subReg.OuterXml;
                        }
                        else
                        {
                            //Added to do site upgrade as well if not there.
                            if (cats.SelectSingleNode("CategoryIdent") == null)
                            {
                                XmlNode subIdent = doc.CreateNode(XmlNodeType.Element, "CategoryIdent", "");
                                XmlNode subReg = doc.CreateNode(XmlNodeType.Element, "CategoryReg", "");
                                XmlCDataSection subIdentScript = doc.CreateCDataSection(XmlManager_strIdent);
                                XmlCDataSection subRegScript = doc.CreateCDataSection(XmlManager_strReg);

                                XmlAttribute attrName = doc.CreateAttribute("Static");
                                attrName.InnerText = "false";
                                // XmlAttributeCollection.Append removes any attribute of the same
                                // name before adding the new one, so a Categories element never
                                // ends up with two Static attributes.
                                cats.Attributes.Append(attrName);
                                XmlAttribute attrUrl = doc.CreateAttribute("CategoryListings");
                                attrUrl.InnerText = "";
                                cats.Attributes.Append(attrUrl);
                                subIdent.AppendChild(subIdentScript);
                                subReg.AppendChild(subRegScript);
                                cats.AppendChild(subIdent);
                                cats.AppendChild(subReg);
                            }
                        }

                    }
                    if (staticCategories.Count != 0)
                    {
                        // Fixed sub-categories are appended under SubCategories, the same way as
                        // the fixed categories above.
                        XmlNode subcats = site.SelectSingleNode("SubCategories");
                        foreach (KeyValuePair<string, string> item in staticCategories)
                        {
                            // A StaticSubCategory whose name is already stored keeps its old Url.
                            // The dictionary's value for that name is not written.
                            if (FindByName(subcats, "StaticSubCategory", item.Key) != null)
                            {
                                continue;
                            }

                            XmlNode newCategory = doc.CreateNode(XmlNodeType.Element, "StaticSubCategory", "");
                            XmlAttribute attrName = doc.CreateAttribute("Name");
                            XmlAttribute attrUrl = doc.CreateAttribute("Url");

                            attrName.InnerText = item.Key;
                            attrUrl.InnerText = item.Value;

                            newCategory.Attributes.Append(attrName);
                            newCategory.Attributes.Append(attrUrl);

                            subcats.AppendChild(newCategory);
                        }
                    }
                    if (XmlManager_strSubReg != "" && XmlManager_strSubIdent != "")
                    {
                        // The site element must already have a SubCategories child. A stored
                        // SubCatIdent is expected to come with its SubCatReg.
                        XmlNode subcats = site.SelectSingleNode("SubCategories");
                        // Update path. Both elements get their content replaced, so SubCatReg must
                        // exist whenever SubCatIdent does.
                        if (subcats.SelectSingleNode("SubCatIdent") != null)
                        {
                            XmlNode ident = subcats.SelectSingleNode("SubCatIdent");
                            XmlNode reg = subcats.SelectSingleNode("SubCatReg");
                            XmlCDataSection newReg = doc.CreateCDataSection(XmlManager_strSubReg);
                            XmlCDataSection newIdent = doc.CreateCDataSection(XmlManager_strSubIdent);
                            ident.InnerXml = newIdent.OuterXml;
                            reg.InnerXml = newReg.OuterXml;
                        }
                        else
                        {
                            //Added to do site upgrade as well if not there.
                            if (subcats.SelectSingleNode("SubCatIdent") == null)
                            {
                                // The new pair is appended after any StaticSubCategory elements
                                // already present. Unlike the category upgrade, no attributes are
                                // added to SubCategories.
                                XmlNode newSubIdent = doc.CreateNode(XmlNodeType.Element, "SubCatIdent", "");
                                XmlNode newSubReg = doc.CreateNode(XmlNodeType.Element, "SubCatReg", "");
                                XmlCDataSection newSubIdentScript = doc.CreateCDataSection(XmlManager_strSubIdent);
                                XmlCDataSection newSubRegScript = doc.CreateCDataSection(XmlManager_strSubReg);
                                newSubIdent.AppendChild(newSubIdentScript);
                                newSubReg.AppendChild(newSubRegScript);
                                subcats.AppendChild(newSubIdent);
                                subcats.AppendChild(newSubReg);
                            }
                        }

                    }

                    // The site must have a Listings child. Whether it already has any child
                    // decides the path: either listingTag and listingReg are overwritten, in which
                    // case both must be present, or both are appended fresh.
                    if (XmlManager_listingTag != "" && XmlManager_listingReg != "")
                    {
                        XmlNode listing = site.SelectSingleNode("Listings");

                        if (listing.HasChildNodes)
                        {

                            XmlNode tag = listing.SelectSingleNode("listingTag");
                            XmlCDataSection newTag = doc.CreateCDataSection(XmlManager_listingTag);
                            tag.InnerXml = newTag.OuterXml;

                            XmlNode reg = listing.SelectSingleNode("listingReg");
                            XmlCDataSection newReg = doc.CreateCDataSection(XmlManager_listingReg);
                            reg.InnerXml = newReg.OuterXml;
                        }
                        else
                        {
                            if (!listing.HasChildNodes)
                            {
                                XmlNode listTag = doc.CreateNode(XmlNodeType.Element, "listingTag", "");
                                XmlNode listReg = doc.CreateNode(XmlNodeType.Element, "listingReg", "");
                                XmlCDataSection newTag = doc.CreateCDataSection(XmlManager_listingTag);
                                XmlCDataSection newReg = doc.CreateCDataSection(XmlManager_listingReg);

                                listTag.AppendChild(newTag);
                                listReg.AppendChild(newReg);

                                listing.AppendChild(listTag);
                                listing.AppendChild(listReg);
                            }
                        }
                    }
                    // Items follows the same pattern as Listings. Note that the element names here
                    // are the singular itemTag and itemReg, even though the fields are plural.
                    if (XmlManager_itemsTag != "" && XmlManager_itemsReg != "")
                    {
                        XmlNode items = site.SelectSingleNode("Items");

                        if (items.HasChildNodes)
                        {

                            XmlNode tag = items.SelectSingleNode("itemTag");
                            XmlCDataSection newTag = doc.CreateCDataSection(XmlManager_itemsTag);
                            tag.InnerXml = newTag.OuterXml;

                            XmlNode reg = items.SelectSingleNode("itemReg");
                            XmlCDataSection newReg = doc.CreateCDataSection(XmlManager_itemsReg);
                            reg.InnerXml = newReg.OuterXml;
                        }
                        else
                        {
                            if (!items.HasChildNodes)
                            {
                                XmlNode listTag = doc.CreateNode(XmlNodeType.Element, "itemTag", "");
                                XmlNode listReg = doc.CreateNode(XmlNodeType.Element, "itemReg", "");
                                XmlCDataSection newTag = doc.CreateCDataSection(XmlManager_itemsTag);
                                XmlCDataSection newReg = doc.CreateCDataSection(XmlManager_itemsReg);

                                listTag.AppendChild(newTag);
                                listReg.AppendChild(newReg);

                                items.AppendChild(listTag);
                                items.AppendChild(listReg);
                            }
                        }
                    }
                }
                else
                {
                    // A new site is created only when both a name and a URL are given. Otherwise
                    // the document is saved unchanged. The Logo attribute is written even when it
                    // is empty, which keeps the attribute set that the update path and getSite
                    // read.
                    if (XmlManager_siteName != "" && XmlManager_pageUrl != "")
                    {
                        XmlElement newSite = doc.CreateElement("Site");
                        XmlAttribute attrName = doc.CreateAttribute("Name");
                        XmlAttribute attrUrl = doc.CreateAttribute("Url");
                        XmlAttribute attrLogo = doc.CreateAttribute("Logo");

                        XmlNode cats = doc.CreateNode(XmlNodeType.Element, "Categories", "");
                        XmlNode settings = doc.CreateNode(XmlNodeType.Element, "Settings", "");
                        XmlNode subCats = doc.CreateNode(XmlNodeType.Element, "SubCategories", "");
                        XmlNode listing = doc.CreateNode(XmlNodeType.Element, "Listings", "");
                        XmlNode items = doc.CreateNode(XmlNodeType.Element, "Items", "");

                        attrName.InnerText = XmlManager_siteName;
                        attrUrl.InnerText = XmlManager_pageUrl;
                        attrLogo.InnerText = XmlManager_siteLogo;
                        newSite.Attributes.Append(attrName);
                        newSite.Attributes.Append(attrUrl);
                        newSite.Attributes.Append(attrLogo);

                        // The starting child order is Settings, Categories, SubCategories,
                        // Listings, Items. Settings is left empty by this class.
                        newSite.AppendChild(settings);
                        newSite.AppendChild(cats);
                        newSite.AppendChild(subCats);
                        newSite.AppendChild(listing);
                        newSite.AppendChild(items);
                        // DocumentElement is the Sites root, which getSiteNames creates when the
                        // file is new.
                        doc.DocumentElement.AppendChild(newSite);

                        if (Categories.Count != 0)
                        {
                            // The dictionary's keys are unique and the site is brand new, so no
                            // duplicate-name check is needed here, unlike in the update path.
                            foreach (KeyValuePair<string, string> item in Categories)
                            {

                                XmlNode newCategory = doc.CreateNode(XmlNodeType.Element, "StaticCategory", "");
                                XmlAttribute attrNameStatic = doc.CreateAttribute("Name");
                                XmlAttribute attrUrlStatic = doc.CreateAttribute("Url");

                                attrNameStatic.InnerText = item.Key;
                                attrUrlStatic.InnerText = item.Value;

                                newCategory.Attributes.Append(attrNameStatic);
                                newCategory.Attributes.Append(attrUrlStatic);

                                cats.AppendChild(newCategory);
                            }
                        }
                        if (XmlManager_strReg != "" && XmlManager_strIdent != "")
                        {
                            XmlNode subIdent = doc.CreateNode(XmlNodeType.Element, "CategoryIdent", "");
                            XmlNode subReg = doc.CreateNode(XmlNodeType.Element, "CategoryReg", "");
                            XmlCDataSection subIdentScript = doc.CreateCDataSection(XmlManager_strIdent);
                            XmlCDataSection subRegScript = doc.CreateCDataSection(XmlManager_strReg);

                            XmlAttribute attrNameStatic = doc.CreateAttribute("Static");
                            attrNameStatic.InnerText = "false";
                            cats.Attributes.Append(attrNameStatic);
                            XmlAttribute attrUrlStatic = doc.CreateAttribute("CategoryListings");
                            attrUrlStatic.InnerText = "";
                            cats.Attributes.Append(attrUrlStatic);
                            subIdent.AppendChild(subIdentScript);
                            subReg.AppendChild(subRegScript);
                            cats.AppendChild(subIdent);
                            cats.AppendChild(subReg);
                            // cats is already a child of newSite, so AppendChild moves it to the
                            // end instead of adding a copy. The later appends of subCats, listing
                            // and items behave the same way. If only the category pair is set, the
                            // order becomes Settings, SubCategories, Listings, Items, Categories.
                            // If all four pairs are set, the moves restore the starting order.
                            // getSite looks children up by name, so it reads either layout.
                            newSite.AppendChild(cats);

                        }
                        if (staticCategories.Count != 0)
                        {
                            foreach (KeyValuePair<string, string> item in staticCategories)
                            {

                                XmlNode newCategory = doc.CreateNode(XmlNodeType.Element, "StaticSubCategory", "");
                                XmlAttribute attrNameStatic = doc.CreateAttribute("Name");
                                XmlAttribute attrUrlStatic = doc.CreateAttribute("Url");

                                attrNameStatic.InnerText = item.Key;
                                attrUrlStatic.InnerText = item.Value;

                                newCategory.Attributes.Append(attrNameStatic);
                                newCategory.Attributes.Append(attrUrlStatic);

                                subCats.AppendChild(newCategory);
                            }
                        }
                        if (XmlManager_strSubReg != "" && XmlManager_strSubIdent != "")
                        {
                            XmlNode newSubIdent = doc.CreateNode(XmlNodeType.Element, "SubCatIdent", "");
                            XmlNode newSubReg = doc.CreateNode(XmlNodeType.Element, "SubCatReg", "");
                            XmlCDataSection newSubIdentScript = doc.CreateCDataSection(XmlManager_strSubIdent);
                            XmlCDataSection newSubRegScript = doc.CreateCDataSection(XmlManager_strSubReg);
                            newSubIdent.AppendChild(newSubIdentScript);
                            newSubReg.AppendChild(newSubRegScript);
                            subCats.AppendChild(newSubIdent);
                            subCats.AppendChild(newSubReg);
                            newSite.AppendChild(subCats);
                        }

                        if (XmlManager_listingTag != "" && XmlManager_listingReg != "")
                        {
                            XmlNode listTag = doc.CreateNode(XmlNodeType.Element, "listingTag", "");
                            XmlNode listReg = doc.CreateNode(XmlNodeType.Element, "listingReg", "");
                            XmlCDataSection newTag = doc.CreateCDataSection(XmlManager_listingTag);
                            XmlCDataSection newReg = doc.CreateCDataSection(XmlManager_listingReg);

                            listTag.AppendChild(newTag);
                            listReg.AppendChild(newReg);

                            listing.AppendChild(listTag);
                            listing.AppendChild(listReg);

                            newSite.AppendChild(listing);
                        }
                        if (XmlManager_itemsTag != "" && XmlManager_itemsReg != "")
                        {
                            XmlNode listTag = doc.CreateNode(XmlNodeType.Element, "itemTag", "");
                            XmlNode listReg = doc.CreateNode(XmlNodeType.Element, "itemReg", "");
                            XmlCDataSection newTag = doc.CreateCDataSection(XmlManager_itemsTag);
                            XmlCDataSection newReg = doc.CreateCDataSection(XmlManager_itemsReg);

                            listTag.AppendChild(newTag);
                            listReg.AppendChild(newReg);

                            items.AppendChild(listTag);
                            items.AppendChild(listReg);

                            newSite.AppendChild(items);
                        }

                    }
                }
                SaveDoc();//Lets save the document
            }
        }

        /// <summary>
        /// Gets all the sites configured
        /// </summary>
        public void getSiteNames()
        {
            // If the file exists, SiteParser.Buttons is refilled from it. Otherwise an empty file
            // is created and Buttons is left untouched.
            if (File.Exists(XmlManager.FileName))
            {
                doc = new XmlDocument();
                doc.Load(XmlManager.FileName);
                // Buttons is cleared first so it mirrors the file exactly. Each Site is added in
                // document order, and each must carry both Name and Url attributes.
                SiteParser.Buttons.Clear();
                XmlNodeList sites = doc.SelectNodes("/Sites/Site");

                foreach (XmlNode node in sites)
                {
                    SiteParser.Buttons.Add(node.Attributes["Name"].Value, node.Attributes["Url"].Value);
                }
            }
            else
            {
                // A new file gets only the XML declaration and an empty Sites root. This is enough
                // for addSite to find no match and append the first site under that root.
                doc = new XmlDocument();
                XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(declaration);
                XmlElement root = doc.CreateElement("Sites");
                doc.AppendChild(root);
                SaveDoc();
            }
        }

        /// <summary>
        /// The file must exist and name must exactly match a Site's Name attribute. If no site
        /// matches, node is null and the first attribute read throws. The dictionaries are cleared
        /// first, but a pattern field is only overwritten when its element is found with text. So
        /// if the loaded site has an empty Listings, listingTag and listingReg keep whatever values
        /// an earlier getSite or getConfigurationStrings left.
        /// </summary>
        public void getSite(string name)
        {
            Categories.Clear();
            staticCategories.Clear();
            doc = new XmlDocument();
            doc.Load(XmlManager.FileName);
            XmlNode node = FindByName(doc, "/Sites/Site", name);
            XmlManager_siteName = node.Attributes["Name"].Value;
            XmlManager_pageUrl = node.Attributes["Url"].Value;
            XmlManager_siteLogo = node.Attributes["Logo"].Value;

            // The Categories, SubCategories, Listings and Items children must all exist. addSite
            // creates all four for every new site.
            XmlNode cats = node.SelectSingleNode("Categories");

            if (cats.HasChildNodes)
            {
                XmlNodeList childs = cats.ChildNodes;
                foreach (XmlNode it in childs)
                {

                    if (it.LocalName == "CategoryIdent" && it.InnerText != null)
                    {
                        // The value is read through SelectSingleNode rather than from it, so the
                        // first CategoryIdent's text is used. InnerText returns the CDATA content,
                        // so it comes back as the plain pattern.
                        XmlManager_strIdent = cats.SelectSingleNode("CategoryIdent").InnerText;
                    }
                    else if (it.LocalName == "CategoryReg" && it.InnerText != null)
                    {
                        XmlManager_strReg = cats.SelectSingleNode("CategoryReg").InnerText;
                    }
                    else if (it.LocalName == "StaticCategory" && it.InnerText != null)
                    {
                        // Dictionary.Add throws on a duplicate key, so a file with two
                        // StaticCategory elements of the same Name raises an ArgumentException.
                        Categories.Add(it.Attributes["Name"].InnerText, it.Attributes["Url"].InnerText);
                    }

                }
            }

            XmlNode subcats = node.SelectSingleNode("SubCategories");

            if (subcats.HasChildNodes)
            {
                XmlNodeList childs = subcats.ChildNodes;
                foreach (XmlNode sit in childs)
                {
                    // A SubCatIdent or SubCatReg with empty text leaves the earlier value in
                    // place. The Listings and Items loops below use the same rule.
                    if (sit.LocalName == "SubCatIdent" && sit.InnerText != "")
                    {
                        XmlManager_strSubIdent = subcats.SelectSingleNode("SubCatIdent").InnerText;
                    }
                    else if (sit.LocalName == "SubCatReg" && sit.InnerText != "")
                    {
                        XmlManager_strSubReg = subcats.SelectSingleNode("SubCatReg").InnerText;

                    }
                    else if (sit.LocalName == "StaticSubCategory")
                    {
                        // A repeated StaticSubCategory name throws here, just as a repeated
                        // StaticCategory name does in the loop above.
                        staticCategories.Add(sit.Attributes["Name"].InnerText, sit.Attributes["Url"].InnerText);
                    }
                }
            }

            XmlNode listings = node.SelectSingleNode("Listings");

            if (listings.HasChildNodes)
            {
                XmlNodeList childs = listings.ChildNodes;
                foreach (XmlNode list in childs)
                {
                    if (list.LocalName == "listingTag" && list.InnerText != "")
                    {
                        XmlManager_listingTag = listings.SelectSingleNode("listingTag").InnerText;
                    }
                    else if (list.LocalName == "listingReg" && list.InnerText != "")
                    {
                        XmlManager_listingReg = listings.SelectSingleNode("listingReg").InnerText;
                    }
                }
            }

            XmlNode items = node.SelectSingleNode("Items");

            if (items.HasChildNodes)
            {
                XmlNodeList childs = items.ChildNodes;
                foreach (XmlNode item in childs)
                {
                    if (item.LocalName == "itemTag" && item.InnerText != "")
                    {
                        XmlManager_itemsTag = items.SelectSingleNode("itemTag").InnerText;
                    }
                    else if (item.LocalName == "itemReg" && item.InnerText != "")
                    {
                        XmlManager_itemsReg = items.SelectSingleNode("itemReg").InnerText;
                    }
                }
            }
        }

        /// <summary>
        /// Works on the document from the last load, without reloading, so getSiteNames, getSite or
        /// addSite must have run first. Site must name a Site in that document. The whole document
        /// is then saved over the file.
        /// </summary>
        public void deleteSite(string Site)
        {
            // This query is relative to the document node, so it selects the Sites root element.
            XmlNode sites = doc.SelectSingleNode("Sites");
            XmlNode site = FindByName(doc, "/Sites/Site", Site);
            sites.RemoveChild(site);
            SaveDoc();
        }

        /// <summary>
        /// The first element on this path whose Name attribute equals name, or null. The name is
        /// compared as it is, so no quote in it can change the query.
        /// </summary>
        private static XmlNode FindByName(XmlNode parent, string path, string name)
        {
            // The [@Name] predicate drops any Site without a Name attribute, so the attribute
            // lookup below always finds one.
            foreach (XmlNode node in parent.SelectNodes(path + "[@Name]"))
            {
                if (node.Attributes["Name"].Value == name)
                {
                    return node;
                }
            }
            return null;
        }

        private void SaveDoc()
        {
            // Writes the whole in-memory document, replacing the file's previous contents.
            doc.Save(XmlManager.FileName);
        }


    }
}
