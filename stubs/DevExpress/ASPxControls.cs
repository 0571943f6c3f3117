// Stand-in for the DevExpress web controls (DevExpress is commercial and not served here).
// Plain ASP.NET WebControl subclasses under the names and namespace the portal's pages use,
// with the members the pages call, rendering plain HTML inputs: ASPxCheckBox an
// <input type="checkbox"> with its label, ASPxLabel a <span>, ASPxComboBox a <select> bound
// through TextField/ValueField, ASPxMemo a <textarea>.
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    public class ASPxCheckBox : CheckBox
    {
    }

    public class ASPxLabel : Label
    {
    }

    public class ASPxComboBox : DropDownList
    {
        public string TextField
        {
            get { return DataTextField; }
            set { DataTextField = value; }
        }

        public string ValueField
        {
            get { return DataValueField; }
            set { DataValueField = value; }
        }
    }

    public class ASPxMemo : TextBox
    {
        public ASPxMemo()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }
}
