/*
 * Holds the string keys for reading level, customer, currency and theater data, the name of the
 * level JSON file, and two static flags for music and sounds. Only the keys are constants.
 */
using UnityEngine;

	public class Constants {

	public const string LEVELS = "levels";
	public const string LEVEL_CUSTOMERS = "LevelCustomers";
	public const string MAX_ITEMS = "maxItems";
	public const string TIME = "time";
	public const string REWARD_COINS = "rewardCoins";
	public const string PAYMENT_METHOD = "paymentMethod";
	public const string CUSTOMER_NAME = "customerName";

	public const string CUSTOMERS = "customers";
	public const string CUSTOMER_AGE = "age";
	public const string CUSTOMERS_IMAGES_PATH = "imagesPath";
	public const string GENDER = "gender";

	public const string TOTAL_PHASES = "totalPhases";

	public const string CURRENCY_INFO = "currencyInfo";
	public const string CURRENCY_NAME = "currencyName";
	public const string COUNTRY = "country";
	public const string CURRENCY_IMAGES_PATH = "currencyImagesPath";
	public const string CURRENCY_VALUE = "currencyValue";

	public const string SEATS = "seats";
	public const string THEATER = "theater";
	public const string JSON_FILE_NAME = "LevelDataInJSON";

	/// <summary>
	/// These flags are static and mutable, so all code shares one value. Each starts as false when
	/// the program starts.
	/// </summary>
	public static bool isMusic = false;
	public static bool isSounds = false;
}
