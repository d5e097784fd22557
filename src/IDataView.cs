/// <summary>
/// A view that is initialized from one data value of type T.
/// </summary>
public interface IDataView<T>
{
	void Init(T data);
}
