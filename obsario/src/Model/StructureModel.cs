/*
 * Forms a tree of structures through the Childs list of nested nodes. ParentID and Level sit
 * alongside as plain values.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    public class StructureModel
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public List<StructureModel> Childs { get; set; }
        public int? ParentID { get; set; }

        public string UniqueID { get; set; }

        public int Level { get; set; }
    }
}
