namespace GallaTix.Model
{
    public class category
    {
        public categoryClass1[] Property1 { get; set; }
    }
}
