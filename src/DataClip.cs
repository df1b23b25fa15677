namespace AutoText
{
    /// <summary>
    /// One clipboard format and its data.
    /// </summary>
    internal class DataClip
    {
        public DataClip(string format, object data)
        {
            Format = format;
            Data = data;
        }

        public string Format { get; private set; }

        public object Data { get; private set; }
    }
}
