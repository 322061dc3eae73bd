/*
 * Describes one importable record kind: a caption in EntityText, the key in EntityName that
 * GetEntityIndexByName matches, and its column list in Properties, which both constructors create
 * empty.
 */
using System.Collections.Generic;

namespace Comp
{
    public class ClassImportEntity
    {
        public string EntityText { get; set; }
        public string EntityName { get; set; }
        public List<ClassImportProperty> Properties { get; set; }

        public ClassImportEntity()
        {
            Properties = new List<ClassImportProperty>();
        }

        public ClassImportEntity(string newEntityText, string newEntityName)
        {
            EntityText = newEntityText;
            EntityName = newEntityName;
            Properties = new List<ClassImportProperty>();
        }
    }
}
