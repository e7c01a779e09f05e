using System;
using System.Collections.Generic;
using System.Text;

namespace BridaVex.map
{
    public class Coord
    {
        // 딕셔너리 정의
        private readonly Dictionary<string, string?> _icpDir = new()
        {
            { "N", "2" }, { "n", "2" },
            { "E", "6" }, { "e", "6" },
            { "S", "8" }, { "s", "8" },
            { "W", "4" }, { "w", "4" }
        };

        public string? NsEw;
        public string? Pos;
        public double  PosDecimal;
        public string? PressPos;

        public Coord()
        {
        }

        /// <summary>
        /// Builds keypad entry text from decimal degrees; the hemisphere comes from nsEw, not from
        /// the sign.
        /// </summary>
        public Coord(string nsEw, double posDecimal)
        {
            PosDecimal = posDecimal;
            NsEw       = nsEw;
            PressPos   = Pos2Icp();
        }

        /// <summary>
        /// latLong must already be a digit string with an optional dot; the dot is dropped for
        /// keypad entry.
        /// </summary>
        public Coord(string nsEw, string latLong, bool genPosToDecimal = true)
        {
            NsEw     = nsEw;
            Pos      = latLong;
            PressPos = _icpDir[nsEw] + latLong.Replace(".", "");
            
            // PosToDecimal은 가끔 Null이 들어와서 케이스에 따라 옵션으로 따로 실행할 수 있게 처리했습니다.
            if (genPosToDecimal) PosToDecimal();
        }

        // Pos to ICP
        // 도 - 분 - 초 -> ICP 방식으로 치환하는 작업을 합니다!!
        private string Pos2Icp()
        {
            var sb = new StringBuilder();
            // The sign is dropped here because the hemisphere digit carries the direction.
            var w  = Math.Abs(PosDecimal);

            int x = (int)w; // 도 (Degrees)
            // Minutes are kept to thousandths and truncated, e.g. 37.5 gives degrees 37, minutes
            // 30000 and entry "23730000" for N.
            int y = (int)((w - x) * 60 * 1000); // 분 (Minutes)
            
            sb.Append(_icpDir[NsEw]);
            switch (NsEw)
            {
                case "N" or "n" or "S" or "s":
                    // Latitude fits in two digits; a value of three or more digits keeps its full
                    // width.
                    sb.Append(x.ToString("D2")); // "D2" 형식에 따라서 100은 00, 5는 05 방식으로!
                    break;
                default:
                    // Longitude always takes three degree digits, e.g. 127 stays "127" and 5
                    // becomes "005".
                    sb.Append(x.ToString("D3"));
                    break;
            }
            sb.Append(y.ToString("D5"));
            return sb.ToString();
        }


        // Atcc 데이터에서 경위도는 Decimal Degree임. "Degree Decimal" 포맷을 받아 Icp로 바꾸는 데 사용
        private string PosDecimal2Icp()
        {
            var sb = new StringBuilder();

            // This uses PosDecimal without Math.Abs, so a negative value gives negative parts.
            int x = (int)PosDecimal;                                    // 도 (Degrees)
            int y = (int)((PosDecimal - x) * 60);                       // 분 (Minutes)
            // The third part is thousandths of a minute, e.g. 37.5125 gives 37, 30, 750.
            int z = (int)(((PosDecimal - x) * 60 - y) * 1000); // 초 (Seconds)
            
            sb.Append(_icpDir[NsEw]);
            switch (NsEw)
            {
                case "N" or "n" or "S" or "s":
                    sb.Append(x.ToString("D2")); // "D2" 형식에 따라서 100은 00, 5는 05 방식으로!
                    break;
                default:
                    sb.Append(x.ToString("D3"));
                    break;
            }

            sb.Append(y.ToString("D2"));
            sb.Append(z.ToString("D3"));
            return sb.ToString();
        }


        // Pos to Decimal
        // Bms가 학교에서 배운 Degree 좌표 시스템(Decimal Degree = 위도, 경도)이 아니라
        // DMS (Degree-Minute-Second = 도-분-초) 방식이라서 변환해 주는 작업을 합니다!!
        public void PosToDecimal()
        {
            int a;
            int b;
            int c;

            // Pos must hold at least 7 digits for latitude or 8 for longitude, and Pos must not be
            // null.
            switch (NsEw)
            {
                case "N" or "n" or "S" or "s":
                    a = int.Parse(Pos.Substring(0, 2));
                    b = int.Parse(Pos.Substring(2, 2));
                    c = int.Parse(Pos.Substring(4, 3));
                    break;
                default:
                    a = int.Parse(Pos.Substring(0, 3));
                    b = int.Parse(Pos.Substring(3, 2));
                    c = int.Parse(Pos.Substring(5, 3));
                    break;
            }

            // Example: N "3730750" gives 37 + 30/60 + 750/60000 = 37.5125.
            PosDecimal = a + (double)b / 60 + (double)c / 60000;
        }
    }
}
