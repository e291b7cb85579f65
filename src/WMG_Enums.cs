public static class WMG_Enums
{
    //The types of values displayed.
    public enum labelTypes
    {
        None, //Not showing labels.
        Labels_Only, //Only showing Labels.
        Labels_Percents, //Showing Labels and PERCENTS.
        Labels_Values, //Showing Lablels and VALUES.
        Labels_Values_Percents, //Showing Labels, VALUES, and PERCENTS.
        Values_Only, //Only showing VALUES.
        Percents_Only, //Only showing PERCENTS.
        Values_Percents}; //Showing PERCENTS and VALUES.
}
