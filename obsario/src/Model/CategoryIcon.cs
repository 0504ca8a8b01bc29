/*
 * Names icons for expense categories and maps each name to an icon identifier string. The values
 * fall into two families, prefixed fa- and n2fi-. Since the prefix is part of each value, a value
 * cannot be rebuilt from the constant name alone.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class CategoryIcon
    {
        public const string Ambulance = "fa-ambulance";
        public const string Bed = "fa-bed";
        public const string Book = "fa-book";
        public const string Bus = "fa-bus";
        public const string Car = "fa-car";
        public const string Coffee = "fa-coffee";
        public const string Cutlery = "fa-cutlery";
        /// <summary>
        /// The n2fi- entries are ElectronicTolling, FlightTakeoff, Fuel, LocationCar, MileageBis,
        /// Parking, Timer, Tip and WashCar; every other entry uses fa-.
        /// </summary>
        public const string ElectronicTolling = "n2fi-electronic-tolling";
        public const string Envelope = "fa-envelope";
        public const string FlightTakeoff = "n2fi-flight-takeoff";
        public const string Fuel = "n2fi-fuel";
        /// <summary>
        /// The value ends in an -o suffix that the constant name leaves out.
        /// </summary>
        public const string Futbol = "fa-futbol-o";
        public const string Gamepad = "fa-gamepad";
        public const string Gavel = "fa-gavel";
        public const string Gift = "fa-gift";
        public const string Glass = "fa-glass";
        public const string Home = "fa-home";
        public const string Ie = "fa-internet-explorer";
        public const string LocationCar = "n2fi-location-car";
        /// <summary>
        /// Mileage and MileageBis give two icons for the same idea, one from each family: fa-road
        /// and n2fi-mileage.
        /// </summary>
        public const string Mileage = "fa-road";
        public const string MileageBis = "n2fi-mileage";
        public const string Mobile = "fa-mobile";
        public const string Music = "fa-music";
        public const string Parking = "n2fi-parking";
        public const string Phone = "fa-phone";
        public const string Plane = "fa-plane";
        public const string Print = "fa-print";
        public const string Question = "fa-question";
        public const string Recycle = "fa-recycle";
        public const string Search = "fa-search";
        public const string Spoon = "fa-spoon";
        public const string Subway = "fa-subway";
        public const string Taxi = "fa-taxi";
        public const string Television = "fa-television";
        public const string Timer = "n2fi-timer";
        public const string Tip = "n2fi-tip";
        public const string Train = "fa-train";
        public const string Truck = "fa-truck";
        public const string WashCar = "n2fi-washcar";
        public const string Wifi = "fa-wifi";
        public const string Wrench = "fa-wrench";
        public const string Money = "fa-money";
        public const string SuitCase = "fa-suitcase";
        public const string Ship = "fa-ship";
        public const string MedKit = "fa-medkit";
        public const string Tree = "fa-tree";
        public const string PaintBrush = "fa-paint-brush";
        public const string Bomb = "fa-bomb";
        public const string Briefcase = "fa-briefcase";
        public const string Bug = "fa-bug";
        public const string Paw = "fa-paw";
        /// <summary>
        /// Trash also ends in -o, which the name leaves out.
        /// </summary>
        public const string Trash = "fa-trash-o";
    }
}
