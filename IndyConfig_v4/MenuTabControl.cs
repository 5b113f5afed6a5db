/*
 * Builds an eight-tab editor for menu slots. Each tab edits one entry of SlotsList.Slots and
 * mirrors its icon, header and unit text into a shared PreviewGroupBox through delegates. The
 * outer control owns the pages and the preview box, and wires each page's delegates to the box. On
 * each tab switch it checks the slot being left, then moves the preview's current slot to the new
 * tab. Each page writes into its slot from its control event handlers, so loading a slot means
 * setting control values and letting those handlers copy them back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IndyConfig_v4
{
    public class MenuTabControl: TabControl
    {
        /// <summary>
        /// One page per slot. Index i holds the page built with slot number i, so a tab index, an
        /// array index and a SlotsList.Slots index all name the same slot.
        /// </summary>
        private MenuTabPage[] menuPages;
        /// <summary>
        /// Tab that was selected before the current switch. It starts at 0, the first tab, and
        /// changes only when a switch passes the check.
        /// </summary>
        private int PrevTabIndex;

        /// <summary>
        /// Every page's setPreview delegates are bound to methods of the instance created in the
        /// constructor, so assigning a new box later leaves the pages updating the old one.
        /// </summary>
        public PreviewGroupBox previewBox { get; set; }

        public MenuTabControl()
        {
            this.Size = new Size(440, 205);
            this.Location = new Point(6,107);

            menuPages = new MenuTabPage[8];
            previewBox = new PreviewGroupBox();

            // Tab titles count from 1 while slot numbers count from 0: page 0 gets the CommMenu
            // string followed by 1.
            for( int i = 0; i < 8; i++ )
            {
                menuPages[i] = new MenuTabPage(LangManager.GetLocalString("CommMenu") + " " + (i+1).ToString() , i);
                menuPages[i].setPreviewIcon = previewBox.SetPreviewIcon;
                menuPages[i].setPreviewHeader = previewBox.SetPreviewHeader;
                menuPages[i].setPreviewValue = previewBox.SetPreviewValue;
                this.Controls.Add(menuPages[i]);
            }
            this.Selecting += MenuTabControl_Selecting;
        }

        /// <summary>
        /// The handler treats SelectedIndex as the tab being moved to and PrevTabIndex as the tab
        /// being left. The icon of the page being left is sent while currentPreviewIcon still holds
        /// the old index, and the new page's icon after it holds the new one. Example, moving from
        /// tab 1 to tab 3: page 1 no longer matches SelectedIndex and sends a direct icon, then
        /// currentPreviewIcon becomes 3 and page 3, now selected, sends an inverse icon.
        /// </summary>
        private void MenuTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            //Если индекс изменён и заполнение предыдущего слота завершилось неудачей
            //Предотвращаем изменение текущей вкладки(слота)
            if (((this.SelectedIndex != PrevTabIndex) && (false == menuPages[PrevTabIndex].CheckSlot())))
            {
                // CheckSlot has already shown its message. Cancelling leaves PrevTabIndex and the
                // preview unchanged.
                e.Cancel = true;
                return;
            }
            //Возращаем слот из режима предпросмотра в обычный вид
            menuPages[PrevTabIndex].SetPreviewIcon();

            //Записываем текущий слот
            previewBox.currentPreviewIcon = PrevTabIndex = this.SelectedIndex;
            //Получаем текущий слот, и устанавливаем его в режим предпросмотра
            menuPages[PrevTabIndex].SetPreviewIcon();

            //передаём в предпросмотр заголовок и единицу измерения слота
            previewBox.SetPreviewHeader(menuPages[this.SelectedIndex].HeaderText);
            // Header and unit are pushed from the new page's text boxes here because the pages'
            // TextChanged handlers send text only when it changes.
            previewBox.SetPreviewValue(menuPages[this.SelectedIndex].ValueText);
        }

        /// <summary>
        /// Sensor lists are rebuilt first so LoadSlots can select the saved sensors by display name
        /// among the current entries.
        /// </summary>
        public void RefreshSlotsInfo()
        {
            RefreshSensorsInfo();
            LoadSlots();
        }

        public void RefreshSensorsInfo()
        {
            foreach(var v in menuPages)
            {
                v.RefreshSlotSensorsInfo();
            }
        }

        /// <summary>
        /// Sets tab 0 selected, then reloads every page from SlotsList.Slots.
        /// </summary>
        public void LoadSlots()
        {
            //выбранной вкладкой должн быть слот 0
            this.SelectedIndex = 0;
            // Each page is loaded while currentPreviewIcon names its own slot, so icons sent
            // during its load are sent with that slot current. Walking from 7 down to 0 leaves
            // currentPreviewIcon at 0, the selected tab, and makes slot 0's updates the last to
            // reach the preview.
            for (int i = menuPages.Length - 1; i >= 0; i--)
            {
                //Если список слотов содержит хотя-бы один,загружаем его данные в слот
                //Если нет, то загружаем данные по-умолчанию
                previewBox.currentPreviewIcon = i;
                menuPages[i].LoadSlotInfo(i);
            }
        }

        /// <summary>
        /// Uses the same rule and message as a tab switch. It returns true unless the selected slot
        /// is regular and has no icon.
        /// </summary>
        public bool CheckCurrentSlot()
        {
            return menuPages[this.SelectedIndex].CheckSlot();
        }

        /// <summary>
        /// Editor for a single slot. Each control handler writes its value straight into
        /// SlotsList.Slots[SlotNum], and icon and text changes also go to the preview through the
        /// three delegates, which the owner assigns after construction. The constructor sets
        /// initial selections before attaching the handlers, so none of them runs while those
        /// delegates are still null.
        /// </summary>
        class MenuTabPage: TabPage
        {
            //для предпросмотра. Нужно всегда знать что в предпросмотре 
            //изображён текущий слот. А метод активирующий предпросмотр
            //Находится во внешнем классе.поэтому делегат
            public delegate void PreviewIconDelegate(Image img);
            public delegate void PreviewTextDelegate(string text);
            public PreviewIconDelegate setPreviewIcon { get; set; }
            public PreviewTextDelegate setPreviewHeader { get; set; }
            public PreviewTextDelegate setPreviewValue { get; set; }

            private PictureBox pbMenuImage;
            private Label lbMenuType;
            private Label lbHeader;
            private Label lbSensor1;
            private Label lbSensor2;
            private Label lbValue;
            private ComboBox cbMenuType;
            private ComboBox cbSensor1;
            private ComboBox cbSensor2;
            private TextBox tbHeader;
            private TextBox tbValue;
            private RadioButton rbPlus;
            private RadioButton rbMinus;
            /// <summary>
            /// Slot this page edits. SetPreviewIcon also compares it with the parent's
            /// SelectedIndex, so the page must sit at the tab position equal to this number.
            /// </summary>
            private int SlotNum;
            private Image iconBeforeDrag; // the slot's icon while another is dragged over it

            public MenuTabPage(string text, int num)
            {
                this.Text = text;
                SlotNum = num;

                pbMenuImage = new PictureBox();
                lbMenuType = new Label();
                lbHeader = new Label();
                lbSensor1 = new Label();
                lbSensor2 = new Label();
                lbValue = new Label();
                cbMenuType = new ComboBox();
                cbSensor1 = new ComboBox();
                cbSensor2 = new ComboBox();
                tbHeader = new TextBox();
                tbValue = new TextBox();
                rbMinus = new RadioButton();
                rbPlus = new RadioButton();

                //
                // pbMenuImage
                //
                this.pbMenuImage.Location = new Point(17, 25);
                this.pbMenuImage.Size = new Size(100, 130);
                this.pbMenuImage.TabStop = false;
                this.pbMenuImage.BorderStyle = BorderStyle.Fixed3D;
                this.pbMenuImage.BackgroundImageLayout = ImageLayout.Stretch;
                this.pbMenuImage.AllowDrop = true;
                this.pbMenuImage.MouseClick += pbMenuImage_MouseClick;
                this.pbMenuImage.DragLeave += pbMenuImage_DragLeave;
                this.pbMenuImage.DragEnter += pbMenuImage_DragEnter;
                this.pbMenuImage.DragDrop += pbMenuImage_DragDrop;
                // Every icon change from a drag, a right-click, the menu type or loading passes
                // through this handler, which updates the slot's icon number and the preview.
                this.pbMenuImage.BackgroundImageChanged += pbMenuImage_BackgroundImageChanged;
                // The picture box starts disabled, as do the sensor, text and radio editors below.
                // Only the regular menu type enables them.
                this.pbMenuImage.Enabled = false;

                Font ElementsFont = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
                //
                // lbMenuType
                //
                this.lbMenuType.AutoSize = true;
                this.lbMenuType.Font = ElementsFont;
                this.lbMenuType.Location = new Point(133, 16);
                this.lbMenuType.Size = new Size(71, 16);
                this.lbMenuType.Text = LangManager.GetLocalString("PMenuType");
                //
                // lbHeader
                //
                this.lbHeader.AutoSize = true;
                this.lbHeader.Font = ElementsFont;
                this.lbHeader.Location = new Point(133, 43);
                this.lbHeader.Size = new Size(78, 16);
                this.lbHeader.Text = LangManager.GetLocalString("PMenuHeader");
                //
                // lbSensor1
                //
                this.lbSensor1.AutoSize = true;
                this.lbSensor1.Font = ElementsFont;
                this.lbSensor1.Location = new Point(133, 69);
                this.lbSensor1.Size = new Size(55, 16);
                this.lbSensor1.Text = LangManager.GetLocalString("CommSensor");
                //
                // lbSensor2
                //
                this.lbSensor2.AutoSize = true;
                this.lbSensor2.Font = ElementsFont;
                this.lbSensor2.Location = new Point(133, 119);
                this.lbSensor2.Size = new Size(55, 16);
                this.lbSensor2.Text = LangManager.GetLocalString("CommSensor");
                //
                // lbValue
                //
                this.lbValue.AutoSize = true;
                this.lbValue.Font = ElementsFont;
                this.lbValue.Location = new Point(133, 148);
                this.lbValue.Size = new Size(73, 16);
                this.lbValue.Text = LangManager.GetLocalString("PMenuUnit");
                //
                // cbMenuType
                //
                this.cbMenuType.DropDownStyle = ComboBoxStyle.DropDownList;
                this.cbMenuType.Location = new Point(257, 15);
                this.cbMenuType.Size = new Size(156, 21);
                this.cbMenuType.TabIndex = 0;
                this.cbMenuType.TabStop = true;
                // Handlers and LoadSlotInfo find these entries by their localized text, not by
                // position. The one exception is index 0, the none entry selected below.
                this.cbMenuType.Items.Add(LangManager.GetLocalString("PMenuTypeNone"));
                this.cbMenuType.Items.Add(LangManager.GetLocalString("PMenuTypeRegular"));
                this.cbMenuType.Items.Add(LangManager.GetLocalString("PMenuTypeArchive"));
                this.cbMenuType.Items.Add(LangManager.GetLocalString("PMenuTypeService"));
                this.cbMenuType.Items.Add(LangManager.GetLocalString("PMenuTypeClock"));
                this.cbMenuType.SelectedIndex = 0;
                this.cbMenuType.SelectedIndexChanged += cbMenuType_SelectedIndexChanged;
                //
                // cbSensor1
                //
                this.cbSensor1.DropDownStyle = ComboBoxStyle.DropDownList;
                this.cbSensor1.Location = new Point(257, 68);
                this.cbSensor1.Size = new Size(156, 21);
                this.cbSensor1.TabIndex = 2;
                this.cbSensor1.TabStop = true;
                // Setting index 0 below needs at least one enabled sensor. The list holds display
                // names, which cbSensor1_SelectedIndexChanged maps back to internal names.
                this.cbSensor1.Items.AddRange(SensorsList.GetEnabledSensors());
                this.cbSensor1.SelectedIndex = 0;
                this.cbSensor1.Enabled = false;
                this.cbSensor1.SelectedIndexChanged += cbSensor1_SelectedIndexChanged;
                //
                // cbSensor2
                //
                this.cbSensor2.DropDownStyle = ComboBoxStyle.DropDownList;
                this.cbSensor2.Location = new Point(257, 118);
                this.cbSensor2.Size = new Size(156, 21);
                this.cbSensor2.TabIndex = 5;
                this.cbSensor2.TabStop = true;
                // Unlike the first box, this one has a none entry at index 0, which its handler
                // stores as an empty sensor name.
                this.cbSensor2.Items.Add(LangManager.GetLocalString("PMenuTypeNone"));
                this.cbSensor2.Items.AddRange(SensorsList.GetEnabledSensors());
                this.cbSensor2.SelectedIndex = 0;
                this.cbSensor2.Enabled = false;
                this.cbSensor2.SelectedIndexChanged += cbSensor2_SelectedIndexChanged;

                //
                // tbHeader
                //
                this.tbHeader.Location = new Point(257, 42);
                this.tbHeader.Size = new Size(156, 20);
                // MaxLength limits typing only. Text assigned in code, such as a loaded header, is
                // not cut to 12 characters.
                this.tbHeader.MaxLength = 12;
                this.tbHeader.TabIndex = 1;
                this.tbHeader.TabStop = true;
                this.tbHeader.TextChanged += tbHeader_TextChanged;
                this.tbHeader.Enabled = false;
                //
                // tbValue
                //
                this.tbValue.Location = new Point(257, 147);
                this.tbValue.Size = new Size(156, 20);
                this.tbValue.MaxLength = 12;
                this.tbValue.TabIndex = 6;
                this.tbValue.TabStop = true;
                this.tbValue.TextChanged += tbValue_TextChanged;
                this.tbValue.Enabled = false;

                //
                // rbPlus
                //
                this.rbPlus.AutoSize = true;
                this.rbPlus.Checked = true;
                this.rbPlus.Location = new Point(257, 95);
                this.rbPlus.Size = new Size(31, 17);
                this.rbPlus.TabIndex = 3;
                this.rbPlus.TabStop = true;
                this.rbPlus.Text = "+";
                this.rbPlus.Enabled = false;
                // Both radio buttons sit in this page, so checking one unchecks the other. Only
                // rbPlus has a handler; it fires on both transitions and records + or -.
                this.rbPlus.CheckedChanged += rbPlus_CheckedChanged;
                //
                // rbMinus
                //
                this.rbMinus.AutoSize = true;
                this.rbMinus.Location = new Point(294, 95);
                this.rbMinus.Size = new Size(28, 17);
                this.rbMinus.TabIndex = 4;
                this.rbMinus.TabStop = true;
                this.rbMinus.Text = "-";
                this.rbMinus.Enabled = false;
                
                // 
                // this
                //
                this.Controls.Add(this.pbMenuImage);
                this.Controls.Add(this.lbHeader);
                this.Controls.Add(this.lbMenuType);
                this.Controls.Add(this.lbSensor1);
                this.Controls.Add(this.lbSensor2);
                this.Controls.Add(this.lbValue);
                this.Controls.Add(this.cbMenuType);
                this.Controls.Add(this.cbSensor1);
                this.Controls.Add(this.cbSensor2);
                this.Controls.Add(this.tbHeader);
                this.Controls.Add(this.tbValue);
                this.Controls.Add(this.rbMinus);
                this.Controls.Add(this.rbPlus);
            }
            //получение/установка заголовка
            public string HeaderText
            {
                // Setting this goes through tbHeader_TextChanged, so it also updates the slot and
                // the preview.
                get { return tbHeader.Text; }
                set { tbHeader.Text = value; }
            }
            //получение/установка единицы измерения
            public string ValueText
            {
                get { return tbValue.Text; }
                set { tbValue.Text = value; }
            }

            /// <summary>
            /// The dropped bitmap replaces the icon; BackgroundImageChanged carries its number into
            /// the slot.
            /// </summary>
            private void pbMenuImage_DragDrop(object sender, DragEventArgs e)
            {
                (sender as PictureBox).BackgroundImage = (Image)e.Data.GetData(DataFormats.Bitmap);
            }

            /// <summary>
            /// Hovering shows the dragged bitmap as a trial icon and first remembers the old one so
            /// DragLeave can restore it. Each change runs BackgroundImageChanged, so the slot's
            /// icon number and the preview follow the hovered bitmap and go back on leave. Data
            /// without a bitmap keeps the default effect and cannot be dropped.
            /// </summary>
            private void pbMenuImage_DragEnter(object sender, DragEventArgs e)
            {
                iconBeforeDrag = (sender as PictureBox).BackgroundImage;
                if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Bitmap))
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                    (sender as PictureBox).BackgroundImage = (Bitmap)e.Data.GetData(DataFormats.Bitmap);
                }
            }

            private void pbMenuImage_DragLeave(object sender, EventArgs e)
            {
                (sender as PictureBox).BackgroundImage = iconBeforeDrag;
            }

            /// <summary>
            /// Right-click removes the icon. BackgroundImageChanged then stores the icon number for
            /// a null image, and the preview is blanked. A regular slot left without an icon is
            /// refused by CheckSlot at the next tab switch.
            /// </summary>
            private void pbMenuImage_MouseClick(object sender, MouseEventArgs e)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    (sender as PictureBox).BackgroundImage = null;
                    setPreviewIcon(null);
                }
                return;
            }

            /// <summary>
            /// Converts the shown image to its icon number for the slot, then redraws the preview,
            /// where SetPreviewIcon picks the inverse or direct form depending on whether this tab
            /// is selected.
            /// </summary>
            private void pbMenuImage_BackgroundImageChanged(object sender, EventArgs e)
            {
                Image img = (sender as PictureBox).BackgroundImage;
                SlotsList.Slots[SlotNum].SlotIconNumber = MenuIcons.GetIconNumber(img);
                SetPreviewIcon();
            }

            /// <summary>
            /// Each change, typed or assigned in code, goes to the slot's Header and to the preview
            /// header, even when this tab is not the selected one.
            /// </summary>
            private void tbHeader_TextChanged(object sender, EventArgs e)
            {
                string headerText = (sender as TextBox).Text;
                SlotsList.Slots[SlotNum].Header = headerText;
                setPreviewHeader(headerText);
            }

            /// <summary>
            /// Same path as the header, writing the slot's Scale and the preview unit.
            /// </summary>
            private void tbValue_TextChanged(object sender, EventArgs e)
            {
                string valueText = (sender as TextBox).Text;
                SlotsList.Slots[SlotNum].Scale = valueText;
                setPreviewValue(valueText);
            }

            /// <summary>
            /// Matches the shown text against each localized type name. In a DropDownList box, Text
            /// is the selected item.
            /// </summary>
            private void cbMenuType_SelectedIndexChanged(object sender, EventArgs e)
            {
                if ((sender as ComboBox).Text == LangManager.GetLocalString("PMenuTypeNone"))
                {
                    // The resets below run their own handlers when they change a value. After
                    // Clear, the slot can therefore receive an empty header and unit again, the
                    // icon number for a null image, the first listed sensor and an empty second
                    // sensor.
                    SlotsList.Slots[SlotNum].Clear();
                    tbHeader.Text = "";
                    tbValue.Text = "";
                    pbMenuImage.BackgroundImage = null;
                    cbSensor1.SelectedIndex = 0;
                    cbSensor2.SelectedIndex = 0;
                    DisableMenuElems();
                }
                else if ((sender as ComboBox).Text == LangManager.GetLocalString("PMenuTypeRegular"))
                {
                    SlotsList.Slots[SlotNum].InUse = true;
                    SlotsList.Slots[SlotNum].Type = SlotType.REGULAR;
                    // Called directly with null arguments, which they do not read, to copy the
                    // sensors and operation already shown into the slot, since no selection event
                    // fires for values that are already selected.
                    cbSensor1_SelectedIndexChanged(null, null);
                    cbSensor2_SelectedIndexChanged(null, null);
                    rbPlus_CheckedChanged(null, null);
                    EnableMenuElems();
                }
                else if ((sender as ComboBox).Text == LangManager.GetLocalString("PMenuTypeService"))
                {
                    // Fixed-type slots get a built-in icon, and its change runs
                    // BackgroundImageChanged before SetService. The clock and archive branches
                    // below follow the same order and also lock the editors.
                    pbMenuImage.BackgroundImage = MenuIcons.GetServiceIcon();
                    SlotsList.Slots[SlotNum].SetService();
                    DisableMenuElems();
                }
                else if ((sender as ComboBox).Text == LangManager.GetLocalString("PMenuTypeClock"))
                {
                    pbMenuImage.BackgroundImage = MenuIcons.GetClockIcon();
                    SlotsList.Slots[SlotNum].SetClock();
                    DisableMenuElems();
                }
                else if ((sender as ComboBox).Text == LangManager.GetLocalString("PMenuTypeArchive"))
                {
                    pbMenuImage.BackgroundImage = MenuIcons.GetArchiveIcon();
                    SlotsList.Slots[SlotNum].SetArchive();
                    DisableMenuElems();
                }
            }

            /// <summary>
            /// Reads cbSensor1 rather than sender, which lets cbMenuType_SelectedIndexChanged call
            /// it with null.
            /// </summary>
            private void cbSensor1_SelectedIndexChanged(object sender, EventArgs e)
            {
                SlotsList.Slots[SlotNum].SensorName1 = SensorsList.GetNameByHumanName(cbSensor1.Text);
            }

            private void cbSensor2_SelectedIndexChanged(object sender, EventArgs e)
            {
                // The none entry becomes an empty SensorName2; any other entry becomes its
                // internal name.
                if (cbSensor2.Text != LangManager.GetLocalString("PMenuTypeNone"))
                {
                    SlotsList.Slots[SlotNum].SensorName2 = SensorsList.GetNameByHumanName(cbSensor2.Text);
                }
                else
                {
                    SlotsList.Slots[SlotNum].SensorName2 = "";
                }
            }

            private void rbPlus_CheckedChanged(object sender, EventArgs e)
            {
                // Covers both buttons: when rbPlus is unchecked, rbMinus was checked, so the slot
                // gets -.
                if (rbPlus.Checked == true)
                {
                    SlotsList.Slots[SlotNum].SensorsOperation = "+";
                }
                else
                {
                    SlotsList.Slots[SlotNum].SensorsOperation = "-";
                }
            }

            //Отключить все элементы управления меню
            private void DisableMenuElems()
            {
                // Only locks the controls and leaves their values as they are. The none branch
                // clears them itself before calling this.
                this.tbHeader.Enabled = false;
                this.tbValue.Enabled = false;
                this.pbMenuImage.Enabled = false;
                this.cbSensor1.Enabled = false;
                this.cbSensor2.Enabled = false;
                this.rbMinus.Enabled = false;
                this.rbPlus.Enabled = false;
            }

            //Включить все элементы управления меню
            private void EnableMenuElems()
            {
                this.tbHeader.Enabled = true;
                this.tbValue.Enabled = true;
                this.pbMenuImage.Enabled = true;
                this.cbSensor1.Enabled = true;
                this.cbSensor2.Enabled = true;
                this.rbMinus.Enabled = true;
                this.rbPlus.Enabled = true;
            }
            //проверка слота до перехода на новый слот
            public bool CheckSlot()
            {
                // Only a regular slot needs an icon; none, archive, service and clock slots pass.
                // Example: a regular slot with no image shows the HeadMenu1 message and returns
                // false, and MenuTabControl then cancels the tab switch.
                if((cbMenuType.Text == LangManager.GetLocalString("PMenuTypeRegular")) && (pbMenuImage.BackgroundImage == null))
                {
                    MessageBox.Show(LangManager.GetLocalString("MesMenu1"), LangManager.GetLocalString("HeadMenu1"), MessageBoxButtons.OK, MessageBoxIcon.Hand); 
                    return false;
                }
                return true;
            }
            /*
                Если количество датчиков изменилось, нужно каким-то образом обновить комбо боксы с датчиками.
                Но если просто их пересоздать, то в них пропадает выделение, которое установлено
                Поэтому бужнам сохранить выделение во временные переменные, очистить комбо боксы, 
                создать новые и если эти новые содержат прежние значения, то установить выделение,
                погасить событие выбора(без этого возникает исключение), 
                если же прежних значений нет(скорее всего удалён датчик), то выбрать пункт "Нет"
            */
            public void RefreshSlotSensorsInfo()
            {
                // Selections are remembered by display text, so a sensor that keeps its display
                // name stays selected even if its position in the new list changes.
                string tempText1 = cbSensor1.Text;
                string tempText2 = cbSensor2.Text;
                // With the handlers detached, neither clearing nor the fallback to index 0 writes
                // into the slot. The slot keeps its previous sensor names until a later selection
                // or LoadSlots.
                cbSensor1.SelectedIndexChanged -= cbSensor1_SelectedIndexChanged;
                cbSensor2.SelectedIndexChanged -= cbSensor2_SelectedIndexChanged;
                //удаляем все элементы
                cbSensor1.Items.Clear();
                cbSensor2.Items.Clear();
                //получаем актуальные датчики
                cbSensor1.Items.AddRange(SensorsList.GetEnabledSensors());
                cbSensor2.Items.Add(LangManager.GetLocalString("PMenuTypeNone"));
                cbSensor2.Items.AddRange(SensorsList.GetEnabledSensors());
                //проверяем соответствие прежнего выбора
                if (cbSensor1.Items.Contains(tempText1) == true)
                {
                    cbSensor1.Text = tempText1;
                }
                else
                {
                    // The first box has no none entry, so a sensor that disappeared falls back to
                    // the first enabled sensor. This again needs at least one enabled sensor.
                    cbSensor1.SelectedIndex = 0;
                }
                if (cbSensor2.Items.Contains(tempText2) == true)
                {
                    cbSensor2.Text = tempText2;
                }
                else
                {
                    // Index 0 here is the none entry. A previous none selection is found by
                    // Contains above and kept.
                    cbSensor2.SelectedIndex = 0;
                }
                // Reattached only after both selections are settled.
                cbSensor1.SelectedIndexChanged += cbSensor1_SelectedIndexChanged;
                cbSensor2.SelectedIndexChanged += cbSensor2_SelectedIndexChanged;
            }

            //Обновляем иконку в предпросмотре
            public void SetPreviewIcon()
            {
                Image image = pbMenuImage.BackgroundImage;
                if (image == null)
                {
                    setPreviewIcon(null);
                    return;
                }
                // A null image has already sent null. Otherwise the icon number picks the inverse
                // icon when this page is the selected tab and the direct icon if not. Example:
                // slot 2 with tab 2 selected uses GetInverseIcon, and with tab 0 selected
                // GetDirectIcon. The cast needs the page to be inside a TabControl whenever it has
                // an image.
                int num = MenuIcons.GetIconNumber(image);
                //ищем текущий слот
                if (this.SlotNum == (this.Parent as TabControl).SelectedIndex)
                {
                    setPreviewIcon(MenuIcons.GetInverseIcon(num));
                }
                else
                {
                    setPreviewIcon(MenuIcons.GetDirectIcon(num));
                }
            }

            //Загружаем информацию о слоте
            public void LoadSlotInfo(int num)
            {
                // Setting cbMenuType.Text runs cbMenuType_SelectedIndexChanged when the shown type
                // changes, so that handler sets the slot type and the enabled controls. For an
                // unused slot it clears the slot and the editors.
                if( SlotsList.Slots[num].InUse == false)
                {
                    cbMenuType.Text = LangManager.GetLocalString("PMenuTypeNone");
                    return;
                }
                switch (SlotsList.Slots[num].Type)
                {
                    case SlotType.ARCHIVE:
                        cbMenuType.Text = LangManager.GetLocalString("PMenuTypeArchive");
                        // Fixed-type slots get a single space as header and unit, which
                        // TextChanged also writes into the slot and the preview.
                        tbHeader.Text = " ";
                        tbValue.Text = " ";
                        break;
                    case SlotType.CLOCK:
                        cbMenuType.Text = LangManager.GetLocalString("PMenuTypeClock");
                        tbHeader.Text = " ";
                        tbValue.Text = " ";
                        break;
                    case SlotType.SERVICE:
                        cbMenuType.Text = LangManager.GetLocalString("PMenuTypeService");
                        tbHeader.Text = " ";
                        tbValue.Text = " ";
                        break;
                    case SlotType.REGULAR:
                        // Captured before the type is set below, because the regular branch of
                        // cbMenuType_SelectedIndexChanged copies the controls' current sensors and
                        // operation into the slot and would overwrite these saved values.
                        string sensor1 = SlotsList.Slots[num].SensorName1;
                        string sensor2 = SlotsList.Slots[num].SensorName2;
                        string operation = SlotsList.Slots[num].SensorsOperation;

                        cbMenuType.Text = LangManager.GetLocalString("PMenuTypeRegular");
                        // The icon is rebuilt from the saved number, and BackgroundImageChanged
                        // stores the image's number back and refreshes the preview.
                        pbMenuImage.BackgroundImage = MenuIcons.GetDirectIcon(SlotsList.Slots[num].SlotIconNumber);
                        tbHeader.Text = SlotsList.Slots[num].Header;
                        tbValue.Text = SlotsList.Slots[num].Scale;

                        // A saved first sensor that is no longer enabled is not applied, and the
                        // combo box keeps its current selection; a second one that is missing or
                        // no longer enabled shows as none. The TextChanged and
                        // SelectedIndexChanged handlers then write whatever is shown back into the
                        // slot.
                        if (SensorsList.IsEnabled(sensor1, false) == true)
                        {
                            cbSensor1.Text = SensorsList.GetHumanNameByName(sensor1);
                        }
                        if (SensorsList.IsEnabled(sensor2, false) == true)
                        {
                            cbSensor2.Text = SensorsList.GetHumanNameByName(sensor2);
                            // The operation is applied only with a second sensor, and any value
                            // other than + selects minus. Without a second sensor the radio
                            // buttons keep their current state.
                            if (operation == "+")
                            {
                                rbPlus.Checked = true;
                            }
                            else
                            {
                                rbMinus.Checked = true;
                            }
                        }
                        else
                            cbSensor2.SelectedIndex = 0;
                        break;
                }
            }
        }// MenuTabPage
    }// MenuTabControl
}
