// Stand-in for the DataGridViewAutoFilter library, which no package registry here serves. The
// program only creates this column and sets DataPropertyName and HeaderText, so it is a plain
// text box column, without the library's filter drop-down in the header.
using System.Windows.Forms;

namespace DataGridViewAutoFilter
{
    public class DataGridViewAutoFilterTextBoxColumn : DataGridViewTextBoxColumn
    {
    }
}
