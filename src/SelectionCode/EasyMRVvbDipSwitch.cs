/*
 * Holds a name, a model and the SW01 and SW03 setting strings.
 */
namespace SelectionCode
{
    public class EasyMRVvbDipSwitch
    {
        public string Name;
        public string Model;
        public string SW01;
        public string SW03;
    }
}
