/*
 * Reads the level JSON text asset into static lists: each level's customer metadata, and the
 * currency table. A customer's order numbers and payment method come from the level entry. Image
 * path, age and gender come from a randomly picked entry of the shared customers array, so they
 * can differ on each load. Lists are appended to and never cleared, so a second call adds the same
 * levels again.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;

namespace PELDERIX.Cinema
{
	public class JSONDataLoader
	{
		public static List<LevelMetaData> levels = new List<LevelMetaData>();
		public static List<CurrencyMetaData> currencies = new List<CurrencyMetaData>();
		
		static string levelDataJSONToStr;
		static JsonData levelDataJSON;
		
		public static void LoadJsonData()
		{
			TextAsset jsonFile = (TextAsset)Resources.Load (Constants.JSON_FILE_NAME,typeof(TextAsset));
			levelDataJSONToStr = jsonFile.text;
			levelDataJSON = JsonMapper.ToObject(levelDataJSONToStr);

			if (levelDataJSON != null)
			{
				// GenerateOrder indexes levels by level number, so that number must stay below
				// this count.
				SessionManager.totalLevels = levelDataJSON[Constants.LEVELS].Count;

				for (int i = 0; i < SessionManager.totalLevels; i++)
				{
					LevelMetaData meta = new LevelMetaData();

					for (int j = 0; j < levelDataJSON[Constants.LEVELS][i][Constants.LEVEL_CUSTOMERS].Count; j++)
					{
						SMCustomerMetaData customerInfo = new SMCustomerMetaData();
						// Each number is read through its text form and parsed.
						customerInfo.order.maxItems = int.Parse(levelDataJSON[Constants.LEVELS][i][Constants.LEVEL_CUSTOMERS][j][Constants.MAX_ITEMS].ToString());
						customerInfo.order.reward = int.Parse(levelDataJSON[Constants.LEVELS][i][Constants.LEVEL_CUSTOMERS][j][Constants.REWARD_COINS].ToString());
						customerInfo.order.orderTime = float.Parse(levelDataJSON[Constants.LEVELS][i][Constants.LEVEL_CUSTOMERS][j][Constants.TIME].ToString());
						customerInfo.order.seats = int.Parse(levelDataJSON[Constants.LEVELS][i][Constants.LEVEL_CUSTOMERS][j][Constants.SEATS].ToString());
						customerInfo.order.theater = int.Parse(levelDataJSON[Constants.LEVELS][i][Constants.LEVEL_CUSTOMERS][j][Constants.THEATER].ToString());
						// Only "CreditCard", "NFC" and "Cash" are mapped. Any other text leaves
						// paymentMethod at its default value.
						if (levelDataJSON[Constants.LEVELS][i][Constants.LEVEL_CUSTOMERS][j][Constants.PAYMENT_METHOD].ToString() == "CreditCard")
						{
							customerInfo.paymentMethod = PaymentMethod.CREDITCARD;
							
						}
						else if (levelDataJSON[Constants.LEVELS][i][Constants.LEVEL_CUSTOMERS][j][Constants.PAYMENT_METHOD].ToString() == "NFC")
						{
							customerInfo.paymentMethod = PaymentMethod.MOBILE;
							
						}
						else if (levelDataJSON[Constants.LEVELS][i][Constants.LEVEL_CUSTOMERS][j][Constants.PAYMENT_METHOD].ToString() == "Cash")
						{
							customerInfo.paymentMethod = PaymentMethod.CASH;
							
						}
						// The int upper bound is exclusive, so any entry of the customers array
						// can be picked.
						int customer = UnityEngine.Random.Range(0, levelDataJSON[Constants.CUSTOMERS].Count);
						customerInfo.customerImagesPath = levelDataJSON[Constants.CUSTOMERS][customer][Constants.CUSTOMERS_IMAGES_PATH].ToString();
						customerInfo.age = int.Parse(levelDataJSON[Constants.CUSTOMERS][customer][Constants.CUSTOMER_AGE].ToString());
						// Any gender text other than "Male" becomes female.
						if (levelDataJSON[Constants.CUSTOMERS][customer][Constants.GENDER].ToString() == "Male")
						{
							customerInfo.customerGender = Gender.MALE;
						}
						else
						{
							customerInfo.customerGender = Gender.FEMALE;
						}
						meta.customers.Add(customerInfo);
					}
					levels.Add(meta);
				}

				for (int i = 0; i < levelDataJSON[Constants.CURRENCY_INFO].Count; i++)
				{
					CurrencyMetaData currency = new CurrencyMetaData();
					currency.country = levelDataJSON[Constants.CURRENCY_INFO][i][Constants.COUNTRY].ToString();
					currency.currencyName = levelDataJSON[Constants.CURRENCY_INFO][i][Constants.CURRENCY_NAME].ToString();
					currency.currencyImagesPath = levelDataJSON[Constants.CURRENCY_INFO][i][Constants.CURRENCY_IMAGES_PATH].ToString();
					for (int j = 0; j < levelDataJSON[Constants.CURRENCY_INFO][i][Constants.CURRENCY_VALUE].Count; j++)
					{
						currency.currencyValue.Add(float.Parse(levelDataJSON[Constants.CURRENCY_INFO][i][Constants.CURRENCY_VALUE][j].ToString()));
					}
					currencies.Add(currency);
				}
			}
		}
	}
}
