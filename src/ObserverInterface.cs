/// <summary>
/// Observer pattern pair: subjects add, remove and notify observers, and observers register with a
/// subject.
/// </summary>
public interface Observer
{
	void Register(Subject sub);
}
public interface Subject
{
	void AddObserver(Observer obs);
	void RemoveObserver(Observer obs);
	void NotifyObservers();
}
