using System;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Boards.Test
{
    /// <summary>
    /// The tester on the M10 window's "M10 Test" page: its Setup page for the M10 it is given.
    /// </summary>
    public class VALBEZA_M10BoardTester : VALBEZABoardTester
    {
        private VALBEZA_M10Board m10 = null;

        public void SetM10(VALBEZA_M10Board M10)
        {
            m10 = M10;
            DeviceTypeInput.Text = "M10";
        }
    }
}
