/*
 * Describes one income row in which every field, amounts included, is a string that starts empty.
 */
namespace LANVITO.Models
{
    /// <summary>
    /// Totals, income and withholding are strings, so callers must parse them before any
    /// arithmetic, and the empty default stays distinct from a value set to zero.
    /// </summary>
    public class Infoitem
    {
        // 소득현황
        public string No { get; set; } = "";
        // 소득구분
        public string SType { get; set; } = "";
        // 상호
        public string CompanyName { get; set; } = "";
        // 사업자등록번호
        public string CompanyNo { get; set; } = "";
        // 직급
        public string Jikeup { get; set; } = "";
        // 합계
        public string TotalSuip { get; set; } = "";
        // 소득금액
        public string Sodeuk { get; set; } = "";
        // 원천징수액
        public string Woncheonse { get; set; } = "";
        // 출판기호
        public string Ucode { get; set; } = "";
        //단순경비
        public string Dansun { get; set; } = "";
        //상업주업여부
        public string SaUpHyeongTea { get; set; } = "";
    }
}
