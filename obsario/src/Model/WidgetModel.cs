/*
 * Holds a widget's location, type, name and an optional ID.
 */
using System;

namespace obsario.Model
{
    public class WidgetModel
    {
        public string Location { get; set; }
        public string Type { get; set; }

        public string Name { get; set; }

        public int? ID { get; set; }
    }
}
