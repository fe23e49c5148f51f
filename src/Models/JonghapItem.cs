using System.Collections;

namespace LANVITO.Models
{
    /// <summary>
    /// Holds one taxpayer's tax totals, deductions, surcharges and net amount received. All amounts
    /// are strings that start empty rather than zero, so they must be parsed, with empty handled,
    /// before any arithmetic. The May and November values and the values before and after the due
    /// date are kept in separate numbered fields. Their order follows the comments above each one,
    /// so a field is identified by its number and not by its position. ListSuip is an untyped
    /// ArrayList.
    /// </summary>
    public class JonghapItem
    {
        // 주민번호
        public string Jumin { get; set; } = "";
        // 종합소득세 5월 
        public string Data01 { get; set; } = "";
        // 종합소득세 11월 
        public string Data02 { get; set; } = "";
        // 지방소득세 5월 
        public string Data03 { get; set; } = "";
        // 지방소득세 11월 
        public string Data04 { get; set; } = "";
        //  벌금  
        public string Data05 { get; set; } = "";
        //  기부금  
        public string Data06 { get; set; } = "";
        // 실수령액 
        public string Data07 { get; set; } = "";
        // 사업소득현황 
        public ArrayList ListSuip { get; set; } = new ArrayList();
        // 사업소득 합계 
        public string SuipTotal { get; set; } = "";
        // 소득세차감계 
        public string TaSodeok01 { get; set; } = "";
        // 지방소득세차감계  
        public string TaSodeok02 { get; set; } = "";
        // 소득세소진공제  
        public string TaSodeok03 { get; set; } = "";
        // 지방소득세소진공제  
        public string TaSodeok04 { get; set; } = "";
        // 소득세납부세액  
        public string TaSodeok05 { get; set; } = "";
        // 지방소득세납부세액 
        public string TaSodeok06 { get; set; } = "";
        // 소득세공제소진  
        public string TaSodeok07 { get; set; } = "";
        // 지방소득세공제소진  
        public string TaSodeok08 { get; set; } = "";
        // 종합소득세 5월 납기내
        public string Gongje01 { get; set; } = "";
        // 종합소득세 5월 납기후
        public string Gongje02 { get; set; } = "";
        // 종합소득세 11월 납기내
        public string Gongje03 { get; set; } = "";
        // 종합소득세 11월 납기후
        public string Gongje04 { get; set; } = "";
        // 지방소득세 5월 납기내
        public string Gongje05 { get; set; } = "";
        // 지방소득세 5월 납기후
        public string Gongje06 { get; set; } = "";
        // 지방소득세 11월 납기내
        public string Gongje07 { get; set; } = "";
        // 소득세 5월 납기내
        public string Gasanse01 { get; set; } = "";
        // 소득세 5월 납기후
        public string Gasanse02 { get; set; } = "";
        // 소득세 11월 납기내
        public string Gasanse03 { get; set; } = "";
        // 소득세 11월 납기후
        public string Gasanse04 { get; set; } = "";
        // 지방소득세 5월 납기내
        public string Gasanse05 { get; set; } = "";
        // 지방소득세 5월 납기후
        public string Gasanse06 { get; set; } = "";
        // 지방소득세 11월 납기내
        public string Gasanse07 { get; set; } = "";
        // 지방소득세 11월 납기후
        public string Gasanse08 { get; set; } = "";


    }
}
