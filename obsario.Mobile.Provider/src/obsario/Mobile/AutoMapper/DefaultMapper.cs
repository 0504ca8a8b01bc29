/*
 * Exposes the shared ExpressMapper instance and an extension that maps an object to a requested
 * type, chosen from its runtime type.
 */
namespace obsario.Mobile.AutoMapper
{
    public static class DefaultMapper
    {
        public static ExpressMapper.IMappingServiceProvider Mapper
        { get { return ExpressMapper.Mapper.Instance; } }

        public static TTo Map<TTo>(this ExpressMapper.IMappingServiceProvider mapper, object src)
        {
            // A null src throws here, because GetType is called before any mapping.
            return (TTo)mapper.Map(src.GetType(), typeof(TTo), src);
        }
    }
}
