/*
 * Tracks 31 flower slots, all starting at 1; scrolling shifts each slot down one and refills the
 * last slot randomly.
 */
namespace merry
{
	class CFlower
	{
		int[] flowerStatus = new int[31];

		public CFlower()
		{
			for(int i=0;i<31;i++){
				flowerStatus[i]=1;
			}
		}

		public int GetflowerStatus(int i){
			return flowerStatus[i];
		}

		public void SetflowerStatus(int i,int fs){
			flowerStatus[i]=fs;
		}

		public void scrollFlower(){
			int i=0;
			for(;i<30;i++){
				flowerStatus[i]=flowerStatus[i+1];
			}

			System.Security.Cryptography.RNGCryptoServiceProvider rngp = new System.Security.Cryptography.RNGCryptoServiceProvider();
			byte[] randarray = new byte[10];
			rngp.GetBytes(randarray);

			// Only 85 of the 256 byte values leave remainder 1, so about a third of new slots get
			// 1.
			if(randarray[0] %3 == 1){
				flowerStatus[i]=1;
			}else{
				flowerStatus[i]=0;
			}
		}
	}
}
