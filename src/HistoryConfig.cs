/*
 * Keeps clipboard history and favourites as XML files in a ClipboardTool folder under the user's
 * documents folder, and turns them into styled ListBox items. Save and SaveFavorite append an
 * element to the file through a fresh XmlDocument. Read and ReadFavorite load the file into a kept
 * document, rebuild the ListBox, and fill lists of ItemClass and text that share the ListBox's
 * indexes. RemoveHistory and RemoveFavorite delete by ListBox index from that kept document and
 * save it, so a read must come before them. Hover and selection colours come from ThemeHelper's
 * static fields, which must already be set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml;
using System.IO;
using System.Windows.Media;
using System.Windows.Controls;

namespace ClipboardTool
{
    class HistoryConfig
    {
        /// <summary>
        /// All three files live in SavePath; history.num holds the number last passed to Save.
        /// </summary>
        private string SavePath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "ClipboardTool");
        private string SaveFilePath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "ClipboardTool", "history.xml");
        private string NumConfig = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "ClipboardTool", "history.num");
        public string FavoriteFile = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "ClipboardTool", "favo.xml");
        /// <summary>
        /// Loaded by Read and reused by RemoveHistory. Saving it writes the whole document back, so
        /// history saved after the last Read is dropped from the file if RemoveHistory runs before
        /// another Read.
        /// </summary>
        XmlDocument HistoryXML = new XmlDocument() { XmlResolver = null };
        /// <summary>
        /// Static, so every instance whose handler is on the ListBox indexes the list last read.
        /// </summary>
        static List<ItemClass> ClipboardItemClass = new List<ItemClass>();
        /// <summary>
        /// Read clears it and refills it in file order, the same order as the ListBox items it
        /// builds.
        /// </summary>
        public static List<string> historyList = new List<string>();
        /// <summary>
        /// Index in ClipboardItemClass of the highlighted item, or -1 when none is tracked; reset
        /// by Read and before each removal.
        /// </summary>
        static int indexClipboard = -1;
        /// <summary>
        /// The selection handler last put on the history ListBox, taken off again by the next Read.
        /// </summary>
        static SelectionChangedEventHandler clipboardSelectionHandler;
        /// <summary>
        /// Loaded by ReadFavorite and edited by RemoveFavorite and RemoveAllFavorite. SaveFavorite
        /// writes through its own document, so ReadFavorite must run again before a removal, or
        /// favourites saved since are dropped when this document is saved.
        /// </summary>
        public static XmlDocument favoriteXML = new XmlDocument() { XmlResolver = null };
        public List<string> favoriteList = new List<string>();
        /// <summary>
        /// Instance state, unlike the history lists, so favourites must be removed through the
        /// instance that read them.
        /// </summary>
        List<ItemClass> FavoritesItemClass = new List<ItemClass>();
        int indexFavorites = -1;
        SelectionChangedEventHandler favoritesSelectionHandler;
        /// <summary>
        /// Creates the folder, an empty historyRoot/theHistory document and an empty number file
        /// when they are missing. Existing files are left as they are, so it can run before every
        /// read or write.
        /// </summary>
        public void CheckHistoryFile()
        {
            if (!Directory.Exists(SavePath))
            {
                Directory.CreateDirectory(SavePath);
            }
            if (!File.Exists(SaveFilePath))
            {
                XmlDocument theDoc = new XmlDocument();
                XmlElement root = theDoc.CreateElement("historyRoot");
                theDoc.AppendChild(root);
                XmlElement history = theDoc.CreateElement("theHistory");
                root.AppendChild(history);
                theDoc.Save(SaveFilePath);
            }
            if (!File.Exists(NumConfig)) 
            {
                // The empty file makes ReadNum return 1 until Save writes a number.
                FileStream fs = new FileStream(NumConfig, FileMode.CreateNew,FileAccess.ReadWrite);
                fs.Close();
            }
        }
        /// <summary>
        /// Appends one element named history plus num, with the time and text as attributes, then
        /// records num as the latest number. Example: num 7 adds an element named history7 and
        /// writes 7 to history.num. Any failure, including one in CheckHistoryFile, ends in an
        /// error box instead of an exception.
        /// </summary>
        public void Save(string history, int num, string time)
        {
            try
            {
                CheckHistoryFile();
                // A fresh document is loaded each time, so HistoryXML does not see this entry
                // until the next Read.
                XmlDocument doc = new XmlDocument() { XmlResolver = null };
                doc.Load(SaveFilePath); //加载Xml文件
                XmlNode root = doc.SelectSingleNode("historyRoot//theHistory");
                XmlElement xe1 = doc.CreateElement("history" + num);
                xe1.SetAttribute("time", time);
                xe1.SetAttribute("history", history);
                root.AppendChild(xe1);
                doc.Save(SaveFilePath);//保存。
                StreamWriter sw = new StreamWriter(NumConfig);
                sw.Write(num.ToString());
                sw.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("unknown:save", "error:", MessageBoxButton.OK,MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Rebuilds the history ListBox from the file, one item per child element in order.
        /// CheckHistoryFile runs outside the try, so its failures reach the caller. A load or parse
        /// failure shows an error box; the ListBox is then either unchanged or holds only the items
        /// built before the failure.
        /// </summary>
        public void Read(ListBox listBox)
        {
            CheckHistoryFile();
            try
            {
                HistoryXML.Load(SaveFilePath); //加载Xml文件
                XmlNodeList list = HistoryXML.SelectSingleNode("historyRoot//theHistory").ChildNodes;
                BrushConverter brushConverter = new BrushConverter();
                // The ListBox and both lists are cleared together, so their indexes stay aligned
                // with the items added below.
                listBox.Items.Clear();
                historyList.Clear();
                ClipboardItemClass.Clear();
                indexClipboard = -1;
                // The handler of the last read is taken off first, so one runs per selection.
                listBox.SelectionChanged -= clipboardSelectionHandler;
                clipboardSelectionHandler = (sender, e) =>
                {
                    ClipboardListBox_SelectionChanged(listBox);
                };
                listBox.SelectionChanged += clipboardSelectionHandler;
                foreach (XmlNode node in list)
                {
                    ListBoxItem HistoryItem = new ListBoxItem();
                    double Itemborder_Width = 395;
                    int Itemborder_Height = 70;
                    // Each child must carry a history attribute; a missing one throws and sends
                    // control to the catch.
                    string xhistory = node.Attributes.GetNamedItem("history").Value;
                    StackPanel stackPanel = new StackPanel();
                    SolidColorBrush solidColorBrush = new SolidColorBrush(ThemeHelper.theColor);
                    StackPanel stackPanelUp = new StackPanel();
                    stackPanelUp.Height = 26;
                    stackPanelUp.Orientation = Orientation.Horizontal;
                    Label Label_Time = new Label()
                    {
                        Content = node.Attributes.GetNamedItem("time"),
                        Foreground = solidColorBrush,
                        FontWeight = FontWeights.Bold
                    };
                    stackPanelUp.Children.Add(Label_Time);

                    #region 设置Button
                    Label RemoveHistoryBtn = new Label()
                    {
                        Content = "X",
                        Foreground = new SolidColorBrush(Colors.Black)
                    };
                    Label SeeBtn = new Label()
                    {
                        Content = "See",
                        Foreground = new SolidColorBrush(Colors.Black)
                    };
                    SeeBtn.MouseEnter += (sender, e) => { SeeBtn_MouseColor(SeeBtn, Colors.Gray); };
                    SeeBtn.MouseLeave += (sender, e) => { SeeBtn_MouseColor(SeeBtn, Colors.Black); };
                    SeeBtn.MouseUp += (sender, e) => { SeeBtn_MouseUp(xhistory); };
                    SeeBtn.ToolTip = "显示完整记录";
                    RemoveHistoryBtn.MouseEnter += (sender, e) => { RemoveHistoryBtn_MouseColor(RemoveHistoryBtn, Colors.Gray); };
                    RemoveHistoryBtn.MouseLeave += (sender, e) => { RemoveHistoryBtn_MouseColor(RemoveHistoryBtn, Colors.Black); };
                    // This closure captures this instance, so RemoveHistory later runs against the
                    // HistoryXML this call loaded.
                    RemoveHistoryBtn.MouseUp += (sender, e) => { RemoveHistoryBtn_MouseUp(listBox, HistoryItem); };
                    RemoveHistoryBtn.ToolTip = "移除记录";
                    // Both labels start hidden and show only while the pointer is over the item,
                    // through the item's MouseEnter and MouseLeave.
                    Label[] Btns = new Label[] { RemoveHistoryBtn, SeeBtn };
                    foreach(Label button in Btns)
                    {
                        button.Visibility = Visibility.Hidden;
                    }
                    stackPanelUp.Children.Add(RemoveHistoryBtn);
                    stackPanelUp.Children.Add(SeeBtn);
                    #endregion

                    stackPanel.Children.Add(stackPanelUp);
                    stackPanel.Children.Add(new Label()
                    {
                        Content = xhistory,
                        Foreground = solidColorBrush
                    });
                    historyList.Add(xhistory);

                    Border ItemBorder = new Border();
                    ItemBorder.CornerRadius = new CornerRadius(15, 15, 15, 15);
                    ItemBorder.BorderThickness = new Thickness(1);
                    ItemBorder.Width = Itemborder_Width;
                    ItemBorder.Height = Itemborder_Height;

                    Border ItemBorder2 = new Border();
                    ItemBorder2.CornerRadius = new CornerRadius(15, 15, 15, 15);
                    ItemBorder2.BorderThickness = new Thickness(1);
                    ItemBorder2.Width -= 5;
                    ItemBorder2.Height -= 5;
                    ItemBorder2.Child = stackPanel;
                    // colorText is set only by ThemeHelper.CCheck with a known theme name. The
                    // inner border's fill comes from it, which leaves the outer border free for
                    // the hover and selection colour.
                    ItemBorder2.Background = (Brush)brushConverter.ConvertFromString(ThemeHelper.colorText);

                    ItemClass itemClass = new ItemClass();
                    itemClass.ItemBorder = ItemBorder;
                    itemClass.ItemBorder.Child = ItemBorder2;
                    // Hover recolours only the outer border, and only while it isn't selected, so
                    // the selected item keeps its highlight when the pointer leaves.
                    itemClass.ItemBorder.MouseEnter += (sender, e) => { BorderBackgroundChange(itemClass, ThemeHelper.ThemeFont); };
                    itemClass.ItemBorder.MouseLeave += (sender, e) => { BorderBackgroundChange(itemClass,new SolidColorBrush(Colors.Transparent)); };
                    ClipboardItemClass.Add(itemClass);

                    HistoryItem.MouseEnter += (sender, e) => { ListBoxItem_MouseEnterAndLeave(Btns, Visibility.Visible); };
                    HistoryItem.MouseLeave += (sender, e) => { ListBoxItem_MouseEnterAndLeave(Btns, Visibility.Hidden); };
                    HistoryItem.Content = itemClass.ItemBorder;
                    // A double-click puts the raw text back on the clipboard.
                    HistoryItem.MouseDoubleClick += (sender, e) => { CopyHistory_Click(xhistory); };
                    listBox.Items.Add(HistoryItem);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("unknown:read", "error:", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Moves the highlight. The old item is unflagged before it is cleared, because
        /// BorderBackgroundChange skips selected items, and the new item is painted before it is
        /// flagged, for the same reason. Example: moving from index 2 to 0 turns item 2
        /// transparent, then item 0 gets ThemeFont and IsSelected. A cleared selection changes
        /// nothing.
        /// </summary>
        private void ClipboardListBox_SelectionChanged(ListBox listBox)
        {
            if (listBox.SelectedItem != null)
            {
                if (indexClipboard > -1)
                {
                    ClipboardItemClass[indexClipboard].IsSelected = false;
                    BorderBackgroundChange(ClipboardItemClass[indexClipboard],new SolidColorBrush(Colors.Transparent));
                    indexClipboard = listBox.SelectedIndex;
                    BorderBackgroundChange(ClipboardItemClass[indexClipboard], ThemeHelper.ThemeFont);
                    ClipboardItemClass[indexClipboard].IsSelected = true;
                    return;
                }
                indexClipboard = listBox.SelectedIndex;
                BorderBackgroundChange(ClipboardItemClass[indexClipboard], ThemeHelper.ThemeFont);
                ClipboardItemClass[indexClipboard].IsSelected = true;
            }
        }
        /// <summary>
        /// Skips selected items, so a highlight is removed only by the explicit deselection in the
        /// selection handlers.
        /// </summary>
        void BorderBackgroundChange(ItemClass itemClass, Brush brush)
        {
            if (!itemClass.IsSelected)
            {
                itemClass.ItemBorder.Background = brush;
            }
        }
        private void ListBoxItem_MouseEnterAndLeave(Label[] Btns, Visibility visibility)
        {
            foreach (Label button in Btns)
            {
                button.Visibility = visibility;
            }
        }
        private void SeeBtn_MouseUp(string history)
        {
            MessageBox.Show(history, "全部信息:", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        private void SeeBtn_MouseColor(Label button, Color color)
        {
            button.Foreground = new SolidColorBrush(color);
        }
        /// <summary>
        /// Looks the item up by reference, because indexes shift after earlier removals, then
        /// removes that index from the XML, the ListBox and ClipboardItemClass. indexClipboard is
        /// reset first, because the stored index may point at another item once the list shrinks.
        /// </summary>
        private void RemoveHistoryBtn_MouseUp(ListBox listBox, ListBoxItem RemoveItem)
        {
            int item = listBox.Items.IndexOf(RemoveItem);
            indexClipboard = -1;
            RemoveHistory(item);
            listBox.Items.RemoveAt(item);
            ClipboardItemClass.RemoveAt(item);
        }
        private void RemoveHistoryBtn_MouseColor(Label button, Color color)
        {
            button.Foreground = new SolidColorBrush(color);
        }
        /// <summary>
        /// Sets MainWindow.copyFromApp before writing, so the flag is already true when the
        /// clipboard changes.
        /// </summary>
        private void CopyHistory_Click(string history)
        {
            MainWindow.copyFromApp = true;
            Clipboard.SetDataObject(history);
        }
        /// <summary>
        /// Removes the child of theHistory at index from HistoryXML and writes the whole document
        /// back. The index must be a position in the list built by the last Read on this instance,
        /// because HistoryXML is loaded only there.
        /// </summary>
        public void RemoveHistory(int index)
        {
            CheckHistoryFile();
            XmlNodeList list = HistoryXML.SelectSingleNode("historyRoot//theHistory").ChildNodes;
            HistoryXML.SelectSingleNode("historyRoot//theHistory").RemoveChild(list[index]);
            HistoryXML.Save(SaveFilePath);
        }
        /// <summary>
        /// Returns the number last written by Save, or 1 when the file is missing, empty or holds
        /// something other than an integer. Example: a file holding 7 gives 7. A read error shows a
        /// box and still returns 1, because TryParse has not yet run.
        /// </summary>
        public int ReadNum()
        {
            int returnNum = 1;
            try
            {
                if (File.Exists(NumConfig))
                {
                    string readstr = File.ReadAllText(NumConfig);
                    if (readstr != null)
                    { 
                        if(!int.TryParse(readstr, out returnNum))
                        {
                            returnNum = 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("unknown:readNum", "error:", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return returnNum;
        }
        /// <summary>
        /// Deletes the history and number files and resets the caller's counter to 1 through ref;
        /// the next CheckHistoryFile recreates both empty. Favourites and the loaded HistoryXML are
        /// not touched, so the ListBox keeps its items until the next Read.
        /// </summary>
        public void ClearConfig(ref int num) 
        {
            if (File.Exists(SaveFilePath))
            {
                File.Delete(SaveFilePath);
            }
            if (File.Exists(NumConfig))
            {
                File.Delete(NumConfig);
            }
            num = 1;
        }
        /// <summary>
        /// Works like CheckHistoryFile for favo.xml, with root/favorite as the structure.
        /// </summary>
        public void CheckFavoriteFile()
        {
            if (!Directory.Exists(SavePath))
            {
                Directory.CreateDirectory(SavePath);
            }
            if (!File.Exists(FavoriteFile))
            {
                XmlDocument theDoc = new XmlDocument();
                XmlElement root = theDoc.CreateElement("root");
                theDoc.AppendChild(root);
                XmlElement favo = theDoc.CreateElement("favorite");
                root.AppendChild(favo);
                theDoc.Save(FavoriteFile);
            }
        }
        /// <summary>
        /// Appends a favo element that holds the text as its favoriteText attribute. Unlike Save it
        /// has no try, so load and save errors reach the caller. A duplicate text is stored again.
        /// </summary>
        public void SaveFavorite(string text)
        {
            CheckFavoriteFile();
            XmlDocument doc = new XmlDocument() { XmlResolver = null };
            doc.Load(FavoriteFile); //加载Xml文件
            XmlNode root = doc.SelectSingleNode("root//favorite");
            XmlElement xe1 = doc.CreateElement("favo");
            xe1.SetAttribute("favoriteText", text);
            root.AppendChild(xe1);
            doc.Save(FavoriteFile); //保存。
        }
        /// <summary>
        /// Builds favourite items like Read, but without the time, the buttons or error handling. A
        /// double-click shows the text in a message box instead of copying it. favoriteList and
        /// FavoritesItemClass are filled in the same order as the ListBox items.
        /// </summary>
        public void ReadFavorite(ListBox listBox)
        {
            listBox.Items.Clear();
            FavoritesItemClass.Clear();
            favoriteList.Clear();
            BrushConverter brushConverter = new BrushConverter();
            CheckFavoriteFile();
            favoriteXML.Load(FavoriteFile); //加载Xml文件
            XmlNodeList list = favoriteXML.SelectSingleNode("root//favorite").ChildNodes;
            // Replaces the handler of the last call, like the history handler.
            listBox.SelectionChanged -= favoritesSelectionHandler;
            favoritesSelectionHandler = (sender, e) => { FavoritesListBox_SelectionChanged(listBox); };
            listBox.SelectionChanged += favoritesSelectionHandler;
            foreach (XmlNode node in list)
            {
                ListBoxItem favoriteItem = new ListBoxItem();
                double Itemborder_Width = 363.5;
                int Itemborder_Height = 60;
                StackPanel stackPanel = new StackPanel();
                stackPanel.Width = Itemborder_Width;
                stackPanel.Height = Itemborder_Height;
                string xFavorite = node.Attributes.GetNamedItem("favoriteText").Value;

                SolidColorBrush solidColorBrush = new SolidColorBrush(ThemeHelper.theColor);
                stackPanel.Children.Add(new Label()
                {
                    Content = xFavorite,
                    Foreground = solidColorBrush
                });

                Border ItemBorder = new Border();
                ItemBorder.CornerRadius = new CornerRadius(15, 15, 15, 15);
                ItemBorder.BorderThickness = new Thickness(1);
                ItemBorder.Width = Itemborder_Width;
                ItemBorder.Height = Itemborder_Height;

                Border ItemBorder2 = new Border();
                ItemBorder2.CornerRadius = new CornerRadius(15, 15, 15, 15);
                ItemBorder2.BorderThickness = new Thickness(1);
                ItemBorder2.Width -= 5;
                ItemBorder2.Height -= 5;
                ItemBorder2.Child = stackPanel;
                ItemBorder2.Background = (Brush)brushConverter.ConvertFromString(ThemeHelper.colorText);

                ItemClass itemClass = new ItemClass();
                itemClass.ItemBorder = ItemBorder;
                itemClass.ItemBorder.Child = ItemBorder2;
                itemClass.ItemBorder.MouseEnter += (sender, e) => { BorderBackgroundChange(itemClass, ThemeHelper.ThemeFont); };
                itemClass.ItemBorder.MouseLeave += (sender, e) => { BorderBackgroundChange(itemClass, new SolidColorBrush(Colors.Transparent)); };
                FavoritesItemClass.Add(itemClass);

                favoriteItem.Content = itemClass.ItemBorder;
                favoriteItem.MouseDoubleClick += (sender, e) => { SeeBtn_MouseUp(xFavorite); };
                listBox.Items.Add(favoriteItem);
                favoriteList.Add(xFavorite);
            }
        }
        /// <summary>
        /// Moves the highlight the same way as the history handler, using this instance's favourite
        /// lists.
        /// </summary>
        private void FavoritesListBox_SelectionChanged(ListBox listBox)
        {
            if (listBox.SelectedItem != null)
            {
                if (indexFavorites > -1)
                {
                    FavoritesItemClass[indexFavorites].IsSelected = false;
                    BorderBackgroundChange(FavoritesItemClass[indexFavorites], new SolidColorBrush(Colors.Transparent));
                    indexFavorites = listBox.SelectedIndex;
                    BorderBackgroundChange(FavoritesItemClass[indexFavorites], ThemeHelper.ThemeFont);
                    FavoritesItemClass[indexFavorites].IsSelected = true;
                    return;
                }
                indexFavorites = listBox.SelectedIndex;
                BorderBackgroundChange(FavoritesItemClass[indexFavorites], ThemeHelper.ThemeFont);
                FavoritesItemClass[indexFavorites].IsSelected = true;
            }
        }
        /// <summary>
        /// Removes from the XML, the ItemClass list and favoriteList; the caller must remove the
        /// ListBox item at the same index to keep them aligned.
        /// </summary>
        public void RemoveFavorite(int index)
        {
            // Reset before removal so the selection handler never uses an index the shrunken list
            // may no longer have.
            indexFavorites = -1;
            CheckFavoriteFile();
            XmlNodeList list = favoriteXML.SelectSingleNode("root//favorite").ChildNodes;
            favoriteXML.SelectSingleNode("root//favorite").RemoveChild(list[index]);
            favoriteXML.Save(FavoriteFile);
            FavoritesItemClass.RemoveAt(index);
            favoriteList.RemoveAt(index);
        }
        /// <summary>
        /// Empties the favorite element in the file through favoriteXML, which must already have
        /// been loaded by ReadFavorite. The ListBox, FavoritesItemClass and favoriteList are left
        /// as they are until ReadFavorite rebuilds them.
        /// </summary>
        public void RemoveAllFavorite()
        {
            indexFavorites = -1;
            CheckFavoriteFile();
            favoriteXML.SelectSingleNode("root//favorite").RemoveAll();
            favoriteXML.Save(FavoriteFile);
        }
    }
    /// <summary>
    /// Pairs an item's outer Border with a flag that tells hover handlers to leave its highlight
    /// alone.
    /// </summary>
    class ItemClass
    {
        public Border ItemBorder { get; set; }
        public bool IsSelected { get; set; }
    }
}
