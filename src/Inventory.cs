/// <summary>
/// Base of the runtime data entries (buildings, troops, tasks, goods, other players): an id and the
/// display texts.
/// </summary>
public class Inventory
{
    public int ID { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
}
