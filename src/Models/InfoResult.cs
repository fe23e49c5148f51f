/*
 * Holds one person's result as string properties that start empty rather than null, plus an
 * untyped ArrayList of income rows, so any element type can be added.
 */
using System.Collections;

namespace LANVITO.Models
{
    public class InfoResult
    {
        // 주민번호
        public string Jumin { get; set; } = "";
        // 성명
        public string Name { get; set; } = "";
        // 기장정보
        public string Infotext { get; set; } = "";
        // 5월세액
        public string Tax01 { get; set; } = "";
        // 11월세액
        public string Tax02 { get; set; } = "";
        // ARS번호
        public string ARS { get; set; } = "";
        // 소득리스트
        public ArrayList ListItem { get; set; } = new ArrayList();
    }
}
