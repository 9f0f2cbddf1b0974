namespace CYLATRO.Database.Entities.Dbo
{
    using CYLATRO.Data.Contracts.Keys;

    /// <summary>
    /// Die Entity zur Tabelle 'Subshop-Zuordnung'
    /// </summary>
    public class ShopSubshopEntity : ShopSubshopEntityBase
    {
        /// <summary>
        /// Starts as null; ShopId then reads as 0 until a key is set.
        /// </summary>
        private ShopKey _shopKey;
        /// <summary>
        /// Starts with a default key, so Id can be read before anything has been assigned.
        /// </summary>
        private ShopSubshopKey _shopSubshopKey = new ShopSubshopKey();

        /// <summary>
        /// Gibt den Schlüssel zur verknüpften Entität (zur Eigenschaft Id)
        /// </summary>
        public ShopSubshopKey ShopSubshopKey        
        {
            get => _shopSubshopKey;
            set
            {
                // Id is computed from this key, so Id's change is raised only when the key really
                // changes.
                if (Set(ref _shopSubshopKey, value))
                {
                    OnPropertyChanged(nameof(Id));
                }
            }
        }

        /// <summary>
        /// Shop-Schlüssel
        /// </summary>        
        public ShopKey ShopKey
        {
            get => _shopKey;
            set
            {
                if (Set(ref _shopKey, value))
                {
                    OnPropertyChanged(nameof(ShopId));
                }
            }
        }
        
		/// <summary>
		/// Primärschlüssel Subshop
		/// </summary>
		public override int Id
        {
            // Id is held only in the key object; the base field _id is not written here, so CopyTo
            // below copies it through this property.
            get => ShopSubshopKey?.kShopSubshop ?? 0; 
            set => ShopSubshopKey = new ShopSubshopKey(value);
        }

        /// <summary>
        /// Shop-Primärschlüssel
        /// </summary>
        public override int ShopId
        {
            get => ShopKey?.kShop ?? 0;
            // Every set creates a new key object, so reference equality alone would report a
            // change even for the same number.
            set => ShopKey = new ShopKey(value);
        }

        /// <summary>
        /// Shop/Subshop ist gesperrt
        /// </summary>
        public bool IstGesperrt
        {
            // Only exactly 1 counts as blocked; any other byte reads as not blocked.
            get => Gesperrt == 1;
            set => Gesperrt = value ? (byte)1 : (byte)0;
        }       

        /// <summary>
        /// Copies the keys too, as Id and ShopId are held in them.
        /// </summary>
        protected override void CopyTo(ShopSubshopEntityBase entity)
        {
            base.CopyTo(entity);
            entity.Id = Id;
            entity.ShopId = ShopId;
        }
    }
}
