/*
 * A plain data record for one material output line: category, model, quantity, unit, unit price,
 * picture and memo.
 */
namespace SelectionCode
{
    /// <summary>
    /// 用于输出材料的结构
    /// </summary>
    public class MaterialNode
    {
        public int Category;
        public string Model;
        public double Quantity;
        public string Memo;
        public double UnitPrice;
        public string Unit;
        public string PictureFile;
    }
}
