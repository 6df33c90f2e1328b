/// <summary>
/// The cutscenes the code names. TimelineManager indexes its Custscens list by this value, so the
/// order here is the order of that list.
/// </summary>
public enum Cutscene
{
    phoneAttend,
    FirstLevelEnding,
    BicycleSit,
    BicycleOff,
    Cooking,
    FridgeOpen,
    FeedingBaby,
    BabyDrinkMilk
}
