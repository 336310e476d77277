/*
 * Shows one contact, read from an Aspose.Email MAPI message, as a stacked read-only card of
 * labeled rows. LoadContact disposes and clears the dynamic rows in four section panels. It
 * gathers each field by falling back from typed contact properties to raw MAPI property tags
 * through GetProp, then rebuilds every section with AddRow, AddSection, AddDivider and AddNotes.
 * These builders dock their controls to Top, so within a panel the control added last is laid out
 * highest, which is why each heading and divider are added after the rows.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalvoVik
{
    public class ContactDetails : UserControl
    {
        /// <summary>
        /// Stays null here, so Dispose skips it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// panelContact, panelOther, panelWork and panelNotes are the four panels LoadContact
        /// refills; the numbered panels only nest them.
        /// </summary>
        private Panel panel1;
        private Panel panel3;
        private Panel panel5;
        private Panel panelContact;
        private Panel panelHeader;
        private Panel panel7;
        private Panel panelWork;
        private Panel panelNotes;

        private Label lblHeaderName;
        private Panel panelOther;
        /// <summary>
        /// Shared by every instance and every heading, so AddSection does not create a Font on each
        /// call.
        /// </summary>
        private static readonly Font SectionFont = new Font("Segoe UI", 10, FontStyle.Bold);
        public ContactDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null message returns at once and leaves the previous contact on screen.
        /// </summary>
        public void LoadContact(Aspose.Email.Mapi.MapiMessage message)
        {
            if(message == null)
                return;
            // ToList takes a snapshot first, because disposing a child removes it from the
            // collection being iterated; Clear alone would detach the old rows without disposing
            // them.
            foreach(var panel in new[] { panelContact, panelOther, panelWork, panelNotes })
                foreach(var old in panel.Controls.Cast<Control>().ToList())
                    old.Dispose();
            panelContact.Controls.Clear();
            panelOther.Controls.Clear();
            panelWork.Controls.Clear();
            panelNotes.Controls.Clear();

            // The as cast gives null when the item is not a contact, and then only the message
            // body can supply notes.
            var contact = message.ToMapiMessageItem() as Aspose.Email.Mapi.MapiContact;
            lblHeaderName.Text = message.Subject ?? "";
            string email = "", phone = "", mobile = "", home = "";
            string im = "-";
            string address = "";
            string title = "";
            string company = "";
            string notes = "";
            string workFax = "-";
            if(contact != null)
            { // body
                // Notes come from the first non-blank source: plain contact body, then HTML body
                // with tags removed by the lazy pattern (so "<p>Hi</p>" becomes "Hi"), then
                // message body, then the raw PR_BODY property.
                if(!string.IsNullOrWhiteSpace(contact.Body))
                    notes = contact.Body;
                else if(!string.IsNullOrWhiteSpace(contact.BodyHtml))
                    notes = System.Text.RegularExpressions.Regex.Replace(contact.BodyHtml, "<.*?>", "");
                else if(!string.IsNullOrWhiteSpace(message.Body))
                    notes = message.Body;
                else if(message.Properties.ContainsKey(Aspose.Email.Mapi.MapiPropertyTag.PR_BODY))
                    notes = message.Properties[
                        Aspose.Email.Mapi.MapiPropertyTag.PR_BODY
                    ].GetString();
            }
            else
            {
                if(!string.IsNullOrWhiteSpace(message.Body))
                    notes = message.Body;
                else if(message.Properties.ContainsKey(Aspose.Email.Mapi.MapiPropertyTag.PR_BODY))
                    notes = message.Properties[
                        Aspose.Email.Mapi.MapiPropertyTag.PR_BODY
                    ].GetString();
            }

            if(string.IsNullOrWhiteSpace(notes))
                notes = "-";

            // An exception anywhere in this block is swallowed, so fields read before it keep
            // their values and the rest stay empty; AddRow later shows "-" for each blank one.
            try
            {
                if(contact != null)
                {
                    // The ?? chain moves on only when an address is null; an empty string stops
                    // it, and the whitespace check below then falls back to the raw property.
                    email = contact?.ElectronicAddresses?.Email1?.EmailAddress
                        ?? contact?.ElectronicAddresses?.Email2?.EmailAddress
                        ?? contact?.ElectronicAddresses?.Email3?.EmailAddress;

                    if(string.IsNullOrWhiteSpace(email))
                        email = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_EMAIL_ADDRESS);

                    phone = contact?.Telephones?.BusinessTelephoneNumber;
                    if(string.IsNullOrWhiteSpace(phone))
                        phone = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_BUSINESS_TELEPHONE_NUMBER);

                    mobile = contact?.Telephones?.MobileTelephoneNumber;
                    if(string.IsNullOrWhiteSpace(mobile))
                        mobile = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_MOBILE_TELEPHONE_NUMBER);

                    home = contact?.Telephones?.HomeTelephoneNumber;
                    if(string.IsNullOrWhiteSpace(home))
                        home = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_HOME_TELEPHONE_NUMBER);

                    // A missing ProfessionalInfo leaves these null, which AddRow shows as "-".
                    company = contact.ProfessionalInfo?.CompanyName;
                    title = contact.ProfessionalInfo?.Title;

                    // Tries the business, home and primary fax properties in that order and keeps
                    // the first non-blank value.
                    workFax = GetProp(
                        message, Aspose.Email.Mapi.MapiPropertyTag.PR_BUSINESS_FAX_NUMBER);
                    if(string.IsNullOrWhiteSpace(workFax))
                        workFax = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_HOME_FAX_NUMBER);
                    if(string.IsNullOrWhiteSpace(workFax))
                        workFax = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_PRIMARY_FAX_NUMBER);

                    address = "";

                    // The business address properties act as defaults, used only when the contact
                    // has no typed work address.
                    var street = GetProp(
                        message, Aspose.Email.Mapi.MapiPropertyTag.PR_BUSINESS_ADDRESS_STREET);
                    var city = GetProp(
                        message, Aspose.Email.Mapi.MapiPropertyTag.PR_BUSINESS_ADDRESS_CITY);
                    var postal = GetProp(
                        message, Aspose.Email.Mapi.MapiPropertyTag.PR_BUSINESS_ADDRESS_POSTAL_CODE);
                    var country = GetProp(
                        message, Aspose.Email.Mapi.MapiPropertyTag.PR_BUSINESS_ADDRESS_COUNTRY);

                    // A non-null work address replaces all four parts, even parts that are blank.
                    var workAddress = contact.PhysicalAddresses.WorkAddress;
                    if(workAddress != null)
                    {
                        street = workAddress.Street;
                        city = workAddress.City;
                        postal = workAddress.PostalCode;
                        country = workAddress.Country;
                    }

                    // The address is treated as missing only when all four parts together are
                    // blank; then the home set is tried, and after it the other set.
                    var noAddress = string.IsNullOrWhiteSpace(street + city + postal + country);
                    if(noAddress)
                        street = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_HOME_ADDRESS_STREET);
                    if(noAddress)
                        city = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_HOME_ADDRESS_CITY);
                    if(noAddress)
                        postal = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_HOME_ADDRESS_POSTAL_CODE);
                    if(noAddress)
                        country = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_HOME_ADDRESS_COUNTRY);

                    noAddress = string.IsNullOrWhiteSpace(street + city + postal + country);
                    if(noAddress)
                        street = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_OTHER_ADDRESS_STREET);
                    if(noAddress)
                        city = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_OTHER_ADDRESS_CITY);
                    if(noAddress)
                        postal = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_OTHER_ADDRESS_POSTAL_CODE);
                    if(noAddress)
                        country = GetProp(
                            message, Aspose.Email.Mapi.MapiPropertyTag.PR_OTHER_ADDRESS_COUNTRY);

                    // Trimming removes only the outer separators: a city of "Paris" alone gives ",
                    // Paris, , " and then "Paris", but a blank part in the middle still leaves ",
                    // ," inside.
                    address = $"{street}, {city}, {postal}, {country}".Trim(' ', ',');
                    if(string.IsNullOrWhiteSpace(address))
                        address = "-";
                }
            }
            catch
            {
            }
            // With Top docking the last row added is drawn highest, so after the heading and
            // divider this section reads Email, Phone, Mobile.
            AddRow(panelContact, "Mobile", mobile);
            AddRow(panelContact, "Phone", phone);
            AddRow(panelContact, "Email", email);

            AddSection(panelContact, "Contact");
            AddDivider(panelContact);

            AddRow(panelOther, "Business Address", address);
            AddRow(panelOther, "IM", im);
            AddRow(panelOther, "Work Fax", workFax);
            AddRow(panelOther, "Home", home);
            AddSection(panelOther, "Home");
            AddDivider(panelOther);

            AddRow(panelWork, "Company", company);
            AddRow(panelWork, "Title", title);
            AddSection(panelWork, "Work");
            AddDivider(panelWork);

            AddNotes(panelNotes, notes);
            AddSection(panelNotes, "Notes");
            AddDivider(panelNotes);
        }

        /// <summary>
        /// Gives an empty string, never null, when the tag is absent or reading it throws, so
        /// callers only need a whitespace check.
        /// </summary>
        private string GetProp(
            Aspose.Email.Mapi.MapiMessage msg, long tag)
        {
            try
            {
                return msg.Properties.ContainsKey(tag)
                    ? msg.Properties[tag].GetString()
                    : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Adds a row of fixed height, 28 pixels, with a gray caption 120 pixels wide at x 10 and
        /// an auto-sized value at x 140; a blank value shows as "-".
        /// </summary>
        private void AddRow(
            Panel parent, string label, string value)
        {
            if(string.IsNullOrWhiteSpace(value))
                value = "-";
            var panel = new Panel();
            panel.Height = 28;
            panel.Dock = DockStyle.Top;
            var lbl = new Label();
            lbl.Text = label;
            lbl.Width = 120;
            lbl.ForeColor = Color.Gray;
            lbl.Location = new Point(10, 6);
            var val = new Label();
            val.Text = value;
            val.AutoSize = true;
            val.Location = new Point(140, 6);
            panel.Controls.Add(lbl);
            panel.Controls.Add(val);
            parent.Controls.Add(panel);
        }

        /// <summary>
        /// Called after a section's rows so that, under Top docking, the heading sits above them.
        /// </summary>
        private void AddSection(
            Panel parent, string title)
        {
            var lbl = new Label();
            lbl.Text = title ?? "";
            lbl.AutoSize = true;
            lbl.Font = SectionFont;
            lbl.ForeColor = Color.Black;
            lbl.Dock = DockStyle.Top;
            lbl.Padding = new Padding(10, 10, 0, 5);
            parent.Controls.Add(lbl);
        }

        /// <summary>
        /// A one-pixel light gray line, added last so it lies above the heading.
        /// </summary>
        private void AddDivider(Panel parent)
        {
            var line = new Panel();
            line.Height = 1;
            line.Dock = DockStyle.Top;
            line.BackColor = Color.LightGray;
            parent.Controls.Add(line);
        }

        /// <summary>
        /// A read-only borderless multiline box 120 pixels high, so long notes stay within a fixed
        /// area.
        /// </summary>
        private void AddNotes(
            Panel parent, string text)
        {
            if(string.IsNullOrWhiteSpace(text))
                text = "-";
            var tb = new TextBox();
            tb.Multiline = true;
            tb.ReadOnly = true;
            tb.BorderStyle = BorderStyle.None;
            tb.BackColor = Color.White;
            tb.Dock = DockStyle.Top;
            tb.Height = 120;
            tb.Text = text;
            parent.Controls.Add(tb);
        }

        /// <summary>
        /// The rows built at run time are children in Controls and are disposed by the base
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds nested panels: header on top, then Contact, then Other, then Work, and Notes
        /// filling the rest, each Fill panel holding the next pair; layout stays suspended until
        /// every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            panel3 = new Panel();
            panel5 = new Panel();
            panel7 = new Panel();
            panelNotes = new Panel();
            panelWork = new Panel();
            panelContact = new Panel();
            panelHeader = new Panel();
            lblHeaderName = new Label();
            panelOther = new Panel();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            panel5.SuspendLayout();
            panel7.SuspendLayout();
            panelHeader.SuspendLayout();
            SuspendLayout();

            panel1.Controls.Add(panel3);
            panel1.Controls.Add(panelHeader);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(729, 768);
            panel1.TabIndex = 0;

            panel3.Controls.Add(panel5);
            panel3.Controls.Add(panelContact);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(0, 65);
            panel3.Name = "panel3";
            panel3.Size = new Size(729, 703);
            panel3.TabIndex = 1;

            panel5.Controls.Add(panel7);
            panel5.Controls.Add(panelOther);
            panel5.Dock = DockStyle.Fill;
            panel5.Location = new Point(0, 154);
            panel5.Name = "panel5";
            panel5.Size = new Size(729, 549);
            panel5.TabIndex = 1;

            panel7.Controls.Add(panelNotes);
            panel7.Controls.Add(panelWork);
            panel7.Dock = DockStyle.Fill;
            panel7.Location = new Point(0, 154);
            panel7.Name = "panel7";
            panel7.Size = new Size(729, 395);
            panel7.TabIndex = 1;

            panelNotes.Dock = DockStyle.Fill;
            panelNotes.Location = new Point(0, 103);
            panelNotes.Name = "panelNotes";
            panelNotes.Size = new Size(729, 292);
            panelNotes.TabIndex = 1;

            panelWork.Dock = DockStyle.Top;
            panelWork.Location = new Point(0, 0);
            panelWork.Name = "panelWork";
            panelWork.Size = new Size(729, 103);
            panelWork.TabIndex = 0;

            panelContact.Dock = DockStyle.Top;
            panelContact.Location = new Point(0, 0);
            panelContact.Name = "panelContact";
            panelContact.Size = new Size(729, 154);
            panelContact.TabIndex = 0;

            panelHeader.BorderStyle = BorderStyle.FixedSingle;
            panelHeader.Controls.Add(lblHeaderName);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold,
                GraphicsUnit.Point, 0);
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(729, 65);
            panelHeader.TabIndex = 0;

            lblHeaderName.AutoSize = true;
            lblHeaderName.Location = new Point(23, 20);
            lblHeaderName.Name = "lblHeaderName";
            lblHeaderName.Size = new Size(17, 25);
            lblHeaderName.TabIndex = 0;
            lblHeaderName.Text = ".";

            panelOther.Dock = DockStyle.Top;
            panelOther.Location = new Point(0, 0);
            panelOther.Name = "panelOther";
            panelOther.Size = new Size(729, 154);
            panelOther.TabIndex = 0;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "ContactDetails";
            Size = new Size(729, 768);

            panel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel7.ResumeLayout(false);
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            ResumeLayout(false);
        }
    }
}
