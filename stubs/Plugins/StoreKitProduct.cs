// Stand-in for the iOS StoreKit plug-in's product type, which only a delegate names.
public class StoreKitProduct { }
