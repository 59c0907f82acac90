// Stand-in for the WPF Toolkit's AutoCompleteBox, which no registry here serves: a plain text box,
// as the Shell calls no member of it.
namespace System.Windows.Controls
{
    public class AutoCompleteBox : TextBox
    {
    }
}
