// Stand-in for the OPOS line display control object and its display; see OposDevice.cs. The
// display's rows are printed to standard output after each change.
using System;
using System.Linq;
using OposStub;

namespace OposLineDisplay_CCO
{
    public class OPOSLineDisplay : OposDevice
    {
        private const int DISP_ST_UP = 1;
        private const int DISP_ST_DOWN = 2;
        private const int DISP_ST_LEFT = 3;
        private const int DISP_ST_RIGHT = 4;
        private char[][] _Rows = new char[0][];
        private int _CharacterSet;

        public OPOSLineDisplay() : base("LineDisplay", true)
        {
            CharacterSetList = "";
            CursorUpdate = true;
            DeviceBrightness = 100;
        }

        public int DeviceRows { get; private set; }
        public int DeviceColumns { get; private set; }
        public int DeviceWindows { get; private set; }
        /// <summary>
        /// DeviceBrightness is fixed at 100 here. Like CursorRow, CursorColumn and CursorUpdate, it
        /// can't be set from outside, while in OPOS a program can write these properties.
        /// </summary>
        public int DeviceBrightness { get; private set; }
        public int CursorRow { get; private set; }
        public int CursorColumn { get; private set; }
        public bool CursorUpdate { get; private set; }
        public int CursorType { get; private set; }
        public int BlinkRate { get; set; }
        public string CharacterSetList { get; private set; }

        /// <summary>
        /// Only a character set in CharacterSetList can be chosen.
        /// </summary>
        public int CharacterSet
        {
            get { return _CharacterSet; }
            set
            {
                if (Done(Opened(!CharacterSetList.Split(',').Contains(value.ToString()))))
                {
                    _CharacterSet = value;
                }
            }
        }

        /// <summary>
        /// Size and character sets come from the device key, as LineDisplay_WinPOS writes them.
        /// </summary>
        protected override void OnOpen()
        {
            DeviceRows = Convert.ToInt32(Setting("DeviceRows", "2"));
            DeviceColumns = Convert.ToInt32(Setting("DeviceColumns", "20"));
            CharacterSetList = Setting("CharacterSetList", "998");
            _CharacterSet = Convert.ToInt32(Setting("DefaultCharacterSet", CharacterSetList.Split(',')[0]));
            _Rows = Enumerable.Range(0, DeviceRows).Select(r => Blank()).ToArray();
            CursorRow = CursorColumn = 0;
        }

        public int ClearText()
        {
            if (Done(Check(true)))
            {
                _Rows = _Rows.Select(r => Blank()).ToArray();
                CursorRow = CursorColumn = 0;
                Show();
            }
            return ResultCode;
        }

        public int DisplayText(string Data, int Attribute)
        {
            if (Done(Check(true, Attribute < 0 || Attribute > 3)))
            {
                Write(Data);
            }
            return ResultCode;
        }

        public int DisplayTextAt(int Row, int Column, string Data, int Attribute)
        {
            bool outside = Row < 0 || Row >= DeviceRows || Column < 0 || Column >= DeviceColumns || Attribute < 0 || Attribute > 3;
            if (Done(Check(true, outside)))
            {
                CursorRow = Row;
                CursorColumn = Column;
                Write(Data);
            }
            return ResultCode;
        }

        /// <summary>
        /// Moves the text by Units rows or columns; what moves out is lost and blanks come in.
        /// </summary>
        public int ScrollText(int Direction, int Units)
        {
            if (Done(Check(true, Direction < DISP_ST_UP || Direction > DISP_ST_RIGHT || Units < 1)))
            {
                for (int n = 0; n < Units; n++)
                {
                    switch (Direction)
                    {
                        case DISP_ST_UP:
                            _Rows = _Rows.Skip(1).Concat(new[] { Blank() }).ToArray();
                            break;
                        case DISP_ST_DOWN:
                            _Rows = new[] { Blank() }.Concat(_Rows.Take(DeviceRows - 1)).ToArray();
                            break;
                        case DISP_ST_LEFT:
                            _Rows = _Rows.Select(r => r.Skip(1).Concat(" ").ToArray()).ToArray();
                            break;
                        case DISP_ST_RIGHT:
                            _Rows = _Rows.Select(r => " ".Concat(r.Take(DeviceColumns - 1)).ToArray()).ToArray();
                            break;
                    }
                }
                Show();
            }
            return ResultCode;
        }

        /// <summary>
        /// Writes from the cursor on; past the last column the cursor goes to the next row, and
        /// past the last row the text scrolls up one row.
        /// </summary>
        private void Write(string Data)
        {
            int row = CursorRow, column = CursorColumn;
            foreach (char c in Data)
            {
                _Rows[row][column++] = c;
                if (column == DeviceColumns)
                {
                    column = 0;
                    if (++row == DeviceRows)
                    {
                        _Rows = _Rows.Skip(1).Concat(new[] { Blank() }).ToArray();
                        row--;
                    }
                }
            }
            // CursorUpdate is always true in this stub, so the cursor always ends after the text
            // written.
            if (CursorUpdate)
            {
                CursorRow = row;
                CursorColumn = column;
            }
            Show();
        }

        private char[] Blank()
        {
            return new string(' ', DeviceColumns).ToCharArray();
        }

        /// <summary>
        /// The rows go to standard output instead of to a device.
        /// </summary>
        private void Show()
        {
            foreach (char[] row in _Rows)
            {
                Console.WriteLine("|" + new string(row) + "|");
            }
        }
    }
}
