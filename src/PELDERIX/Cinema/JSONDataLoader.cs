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
			TextAsset jsonFile = (TextAsset)Resources.Load ("LevelDataInJSON",typeof(TextAsset));
			levelDataJSONToStr = jsonFile.text;
			levelDataJSON = JsonMapper.ToObject(levelDataJSONToStr);

			if (levelDataJSON != null)
			{
				SessionManager.totalLevels = levelDataJSON["levels"].Count;

				for (int i = 0; i < SessionManager.totalLevels; i++)
				{
					LevelMetaData meta = new LevelMetaData();

					for (int j = 0; j < levelDataJSON["levels"][i]["LevelCustomers"].Count; j++)
					{
						SMCustomerMetaData customerInfo = new SMCustomerMetaData();
						customerInfo.order.maxItems = int.Parse(levelDataJSON["levels"][i]["LevelCustomers"][j]["maxItems"].ToString());
						customerInfo.order.reward = int.Parse(levelDataJSON["levels"][i]["LevelCustomers"][j]["rewardCoins"].ToString());
						customerInfo.order.orderTime = float.Parse(levelDataJSON["levels"][i]["LevelCustomers"][j]["time"].ToString());
						customerInfo.order.seats = int.Parse(levelDataJSON["levels"][i]["LevelCustomers"][j]["seats"].ToString());
						customerInfo.order.theater = int.Parse(levelDataJSON["levels"][i]["LevelCustomers"][j]["theater"].ToString());
						if (levelDataJSON["levels"][i]["LevelCustomers"][j]["paymentMethod"].ToString() == "CreditCard")
						{
							customerInfo.paymentMethod = PaymentMethod.CREDITCARD;
							
						}
						else if (levelDataJSON["levels"][i]["LevelCustomers"][j]["paymentMethod"].ToString() == "NFC")
						{
							customerInfo.paymentMethod = PaymentMethod.MOBILE;
							
						}
						else if (levelDataJSON["levels"][i]["LevelCustomers"][j]["paymentMethod"].ToString() == "Cash")
						{
							customerInfo.paymentMethod = PaymentMethod.CASH;
							
						}
						int customer = UnityEngine.Random.Range(0, levelDataJSON["customers"].Count);
						customerInfo.customerImagesPath = levelDataJSON["customers"][customer]["imagesPath"].ToString();
						customerInfo.age = int.Parse(levelDataJSON["customers"][customer]["age"].ToString());
						if (levelDataJSON["customers"][customer]["gender"].ToString() == "Male")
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

				for (int i = 0; i < levelDataJSON["currencyInfo"].Count; i++)
				{
					CurrencyMetaData currency = new CurrencyMetaData();
					currency.country = levelDataJSON["currencyInfo"][i]["country"].ToString();
					currency.currencyName = levelDataJSON["currencyInfo"][i]["currencyName"].ToString();
					currency.currencyImagesPath = levelDataJSON["currencyInfo"][i]["currencyImagesPath"].ToString();
					for (int j = 0; j < levelDataJSON["currencyInfo"][i]["currencyValue"].Count; j++)
					{
						currency.currencyValue.Add(float.Parse(levelDataJSON["currencyInfo"][i]["currencyValue"][j].ToString()));
					}
					currencies.Add(currency);
				}
			}
		}
	}
}
