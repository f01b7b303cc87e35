/*
 * Enum of four position values, GK, DF, MF and FW, numbered from zero.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;

namespace Ticket226810_CustomFilterRow
{
    public enum Position
    {
        GK,      
        DF,   
        MF,  
        FW,  
    }
    
}
