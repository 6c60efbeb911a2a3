/*
 * Holds a Commands table in a public field that the empty constructor leaves null until it is
 * assigned.
 */
namespace MyCommonTools
{
    public class ExcelCommandsSet
    {
        // 从模板文件到目标文件操作的集合
        public InitialOrderHashTable Commands;

        public ExcelCommandsSet()
        {

        }

    }
}
