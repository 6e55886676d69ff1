using System.Windows.Forms;

namespace controllib
{
    /// <summary>
    /// 검색영역 박스: the plain box drawn behind a screen's search fields.
    /// </summary>
    public class ctlSBox : UserControl
    {
    }
}
