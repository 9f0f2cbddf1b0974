namespace CYLATRO.Wawi.Amazon.Repricer.Client.Model
{
    /// <summary>
    /// An answer of the repricer backend; the payload is in <see cref="Data"/>.
    /// </summary>
    public class Response<T>
    {
        public T Data { get; set; }
    }
}
