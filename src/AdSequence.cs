/*
 * Holds one rotation of ad networks, its current position Count, and up to two fallbacks that
 * BelleNor.ShowSequence uses.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class AdSequence
	{
		private int count = 0;
		public AdNetwork[] adSequence;
		[Tooltip("Ad Network to use in case admob, charboost, heyzap or ad colony ads cannot be shown.")]
		public AdNetwork failOver;
		public AdNetwork failOver2;
		public bool skipFirst = true;
		private bool isFirst = true;
		
		
		/// <summary>
		/// Reading this property returns true once, then false on every later read.
		/// </summary>
		public bool IsFirst {
			get{
				var isFirstTemp = isFirst;
				isFirst = false;
				return isFirstTemp;
			}
			
		}
		
		public int Count {
			get{ 
				return count;
			}
			set { 
				count = value;
			}
		}
		
		
	}	
