// Stand-in for the paid Aspose.Email library, written for this project: MAPI message model and typed items.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Email.Mapi
{
    public class MailConversionOptions
    {
    }

    public interface IMapiMessageItem
    {
    }

    public static class MapiPropertyTag
    {
        public const long PR_BODY = 0x1000001F;
        public const long PR_EMAIL_ADDRESS = 0x3003001F;
        public const long PR_BUSINESS_TELEPHONE_NUMBER = 0x3A08001F;
        public const long PR_HOME_TELEPHONE_NUMBER = 0x3A09001F;
        public const long PR_MOBILE_TELEPHONE_NUMBER = 0x3A1C001F;
        public const long PR_PRIMARY_FAX_NUMBER = 0x3A23001F;
        public const long PR_BUSINESS_FAX_NUMBER = 0x3A24001F;
        public const long PR_HOME_FAX_NUMBER = 0x3A25001F;
        public const long PR_BUSINESS_ADDRESS_COUNTRY = 0x3A26001F;
        public const long PR_BUSINESS_ADDRESS_CITY = 0x3A27001F;
        public const long PR_BUSINESS_ADDRESS_STREET = 0x3A29001F;
        public const long PR_BUSINESS_ADDRESS_POSTAL_CODE = 0x3A2A001F;
        public const long PR_HOME_ADDRESS_CITY = 0x3A59001F;
        public const long PR_HOME_ADDRESS_COUNTRY = 0x3A5A001F;
        public const long PR_HOME_ADDRESS_POSTAL_CODE = 0x3A5B001F;
        public const long PR_HOME_ADDRESS_STREET = 0x3A5D001F;
        public const long PR_OTHER_ADDRESS_CITY = 0x3A5F001F;
        public const long PR_OTHER_ADDRESS_COUNTRY = 0x3A60001F;
        public const long PR_OTHER_ADDRESS_POSTAL_CODE = 0x3A61001F;
        public const long PR_OTHER_ADDRESS_STREET = 0x3A63001F;
        public const long PR_START_DATE = 0x00600040;
        public const long PR_END_DATE = 0x00610040;

        // MS-OXPROPS tags the stand-in also keeps for contacts (not part of the contract).
        internal const long PR_DISPLAY_NAME = 0x3001001F;
        internal const long PR_GIVEN_NAME = 0x3A06001F;
        internal const long PR_SURNAME = 0x3A11001F;
        internal const long PR_COMPANY_NAME = 0x3A16001F;
        internal const long PR_TITLE = 0x3A17001F;
    }

    public class MapiProperty
    {
        internal MapiProperty(object value)
        {
            Value = value;
        }

        internal object Value { get; }

        public string GetString() => Value as string;

        public DateTime GetDateTime() => (DateTime)Value;
    }

    public class MapiPropertyCollection : Dictionary<long, MapiProperty>
    {
    }

    public class MapiAttachment
    {
        public string FileName { get; set; }
        public string DisplayName { get; set; }
        public bool IsInline { get; set; }
        public byte[] BinaryData { get; set; }
        public string MimeType { get; set; }

        public string Extension
        {
            get
            {
                var name = FileName ?? DisplayName ?? "";
                var dot = name.LastIndexOf('.');
                return dot < 0 || dot == name.Length - 1 ? null : name.Substring(dot);
            }
        }
    }

    public class MapiAttachmentCollection : List<MapiAttachment>
    {
    }

    public class MapiMessage : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string BodyHtml { get; set; }
        public string MessageClass { get; set; } = "IPM.Note";
        public DateTime DeliveryTime { get; set; }
        public string[] Categories { get; set; } = new string[0];
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderSmtpAddress { get; set; }
        public string SentRepresentingName { get; set; }
        public string SentRepresentingEmailAddress { get; set; }
        public string DisplayTo { get; set; }
        public MapiAttachmentCollection Attachments { get; set; } = new MapiAttachmentCollection();
        public MapiPropertyCollection Properties { get; set; } = new MapiPropertyCollection();

        // Recipients and a contact's e-mail addresses, as read from the OLM item.
        internal List<MailAddress> To { get; } = new List<MailAddress>();
        internal List<MailAddress> Cc { get; } = new List<MailAddress>();
        internal List<MailAddress> ContactEmails { get; } = new List<MailAddress>();

        /// <summary>
        /// Only these four exact class names give a typed item here, and every other class returns
        /// the message itself, so an IPM.StickyNote stays a MapiMessage; Aspose.Email, by contrast,
        /// gives a MapiNote for notes.
        /// </summary>
        public IMapiMessageItem ToMapiMessageItem()
        {
            switch (MessageClass)
            {
                case "IPM.Contact":
                    return new MapiContact
                    {
                        Body = Body,
                        BodyHtml = BodyHtml,
                        NameInfo = new MapiContactNamePropertySet
                        {
                            DisplayName = Text(MapiPropertyTag.PR_DISPLAY_NAME),
                            GivenName = Text(MapiPropertyTag.PR_GIVEN_NAME),
                            Surname = Text(MapiPropertyTag.PR_SURNAME)
                        },
                        ElectronicAddresses = new MapiContactElectronicAddressPropertySet { Email1 = Email(0), Email2 = Email(1), Email3 = Email(2) },
                        Telephones = new MapiContactTelephonePropertySet
                        {
                            BusinessTelephoneNumber = Text(MapiPropertyTag.PR_BUSINESS_TELEPHONE_NUMBER),
                            MobileTelephoneNumber = Text(MapiPropertyTag.PR_MOBILE_TELEPHONE_NUMBER),
                            HomeTelephoneNumber = Text(MapiPropertyTag.PR_HOME_TELEPHONE_NUMBER)
                        },
                        ProfessionalInfo = new MapiContactProfessionalPropertySet
                        {
                            CompanyName = Text(MapiPropertyTag.PR_COMPANY_NAME),
                            Title = Text(MapiPropertyTag.PR_TITLE)
                        },
                        PhysicalAddresses = new MapiContactPhysicalAddressPropertySet
                        {
                            WorkAddress = Address(MapiPropertyTag.PR_BUSINESS_ADDRESS_STREET, MapiPropertyTag.PR_BUSINESS_ADDRESS_CITY,
                                MapiPropertyTag.PR_BUSINESS_ADDRESS_POSTAL_CODE, MapiPropertyTag.PR_BUSINESS_ADDRESS_COUNTRY)
                        }
                    };
                case "IPM.Appointment":
                    return new MapiCalendar { StartDate = Date(MapiPropertyTag.PR_START_DATE), EndDate = Date(MapiPropertyTag.PR_END_DATE) };
                case "IPM.Task":
                    return new MapiTask { StartDate = Date(MapiPropertyTag.PR_START_DATE), DueDate = Date(MapiPropertyTag.PR_END_DATE) };
                case "IPM.Activity":
                    var start = Date(MapiPropertyTag.PR_START_DATE);
                    var end = Date(MapiPropertyTag.PR_END_DATE);
                    var both = start != DateTime.MinValue && end != DateTime.MinValue;
                    return new MapiJournal { StartTime = start, Duration = both ? end - start : TimeSpan.Zero };
                default:
                    return this;
            }
        }

        /// <summary>
        /// The options argument is ignored in this stub, whereas Aspose.Email applies the
        /// conversion settings it carries.
        /// </summary>
        public MailMessage ToMailMessage(MailConversionOptions options)
        {
            var address = SenderSmtpAddress ?? SenderEmailAddress;
            var mail = new MailMessage
            {
                From = string.IsNullOrEmpty(address) ? null : new MailAddress(address, SenderName),
                Subject = Subject,
                Date = DeliveryTime,
                Body = Body,
                HtmlBody = BodyHtml
            };
            mail.To.AddRange(To);
            mail.CC.AddRange(Cc);
            mail.Attachments.AddRange(Attachments.Select(a => new Attachment(a.BinaryData ?? new byte[0], a.FileName ?? a.DisplayName, a.MimeType)));
            return mail;
        }

        private string Text(long tag) => Properties.TryGetValue(tag, out var p) ? p.GetString() : null;

        private DateTime Date(long tag) => Properties.TryGetValue(tag, out var p) ? p.GetDateTime() : DateTime.MinValue;

        private MapiContactElectronicAddress Email(int index) => index < ContactEmails.Count
            ? new MapiContactElectronicAddress { EmailAddress = ContactEmails[index].Address }
            : null;

        private MapiContactPhysicalAddress Address(long street, long city, long postalCode, long country)
        {
            var a = new MapiContactPhysicalAddress { Street = Text(street), City = Text(city), PostalCode = Text(postalCode), Country = Text(country) };
            return a.Street == null && a.City == null && a.PostalCode == null && a.Country == null ? null : a;
        }
    }

    public class MapiContact : IMapiMessageItem
    {
        public string Body { get; set; }
        public string BodyHtml { get; set; }
        public MapiContactNamePropertySet NameInfo { get; set; }
        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; set; }
        public MapiContactTelephonePropertySet Telephones { get; set; }
        public MapiContactProfessionalPropertySet ProfessionalInfo { get; set; }
        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; set; }
    }

    public class MapiContactNamePropertySet
    {
        public string DisplayName { get; set; }
        public string GivenName { get; set; }
        public string Surname { get; set; }

        public override string ToString() => !string.IsNullOrEmpty(DisplayName) ? DisplayName : (GivenName + " " + Surname).Trim();
    }

    public class MapiContactElectronicAddressPropertySet
    {
        public MapiContactElectronicAddress Email1 { get; set; }
        public MapiContactElectronicAddress Email2 { get; set; }
        public MapiContactElectronicAddress Email3 { get; set; }
    }

    public class MapiContactElectronicAddress
    {
        public string EmailAddress { get; set; }
    }

    public class MapiContactTelephonePropertySet
    {
        public string BusinessTelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
    }

    public class MapiContactProfessionalPropertySet
    {
        public string CompanyName { get; set; }
        public string Title { get; set; }
    }

    public class MapiContactPhysicalAddressPropertySet
    {
        public MapiContactPhysicalAddress WorkAddress { get; set; }
    }

    public class MapiContactPhysicalAddress
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
    }

    public class MapiCalendar : IMapiMessageItem
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    public class MapiTask : IMapiMessageItem
    {
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
    }

    public class MapiJournal : IMapiMessageItem
    {
        public DateTime StartTime { get; set; }
        public TimeSpan Duration { get; set; }
    }
}
