/*
 * Runs a fixed FIR filter over integer ECG samples: each output sample is a weighted sum of the
 * N_FLTR input samples centred on it, rounded back to int. A caller first uses GetDataBracket to
 * work out which stretch of raw data to load around the samples it wants, then passes that buffer
 * and the returned data_offset to the static Apply. The static Apply limits the count to the
 * samples actually present and hands the work to a fresh instance. That instance keeps the buffer
 * and its valid index range in fields while DotProduct walks the taps, and getInData repeats the
 * edge sample for any index outside that range.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// This class is used to apply H09166A high-pass filter to an ECG signal.
	/// It implements a convolution.
	/// </summary>
	internal class EcgH09166Filter
	{
		#region Filter Coefficients

		/// <summary>
		/// Tap weights read in order by DotProduct, with filter[N_HLF_FLTR] multiplying the pivot
		/// sample itself. The table length must equal N_FLTR: a shorter table makes DotProduct
		/// index past its end, and extra entries would simply never be read.
		/// </summary>
		private static readonly double[] filter = {
											0,
											2.60533185397307E-09,
											1.417582255311014E-08,
											3.792810169487418E-08,
											6.595107947180904E-08,
											8.32673650255161E-08,
											8.854581246077451E-08,
											1.1109972164231255E-07,
											1.90398457740523E-07,
											3.0979696321120277E-07,
											3.256760335887162E-07,
											-4.668683140822435E-08,
											-1.1701625631743887E-06,
											-3.3917507200976903E-06,
											-6.986855165888531E-06,
											-1.2169266006132425E-05,
											-1.913526123606412E-05,
											-2.809341339654088E-05,
											-3.9262079556240527E-05,
											-5.2851384127822635E-05,
											-6.905203008392979E-05,
											-8.803622890309961E-05,
											-0.00010996257744496836,
											-0.00013497567733463268,
											-0.0001632027031770477,
											-0.00019475210874479344,
											-0.000229712433654134,
											-0.0002681512195968366,
											-0.0003101140446142667,
											-0.00035562368326038274,
											-0.00040467939980478386,
											-0.00045725638087980774,
											-0.0005133053131809124,
											-0.0005727521109917914,
											-0.0006354977974295589,
											-0.0007014185423960576,
											-0.0007703658592841326,
											-0.0008421669615281477,
											-0.0009166252791117795,
											-0.0009935211341590984,
											-0.0010726125737430432,
											-0.0011536363570547295,
											-0.0012363090930936353,
											-0.001320328524068717,
											-0.0014053749487499016,
											-0.0014911127790843011,
											-0.0015771922224975248,
											-0.0016632510814436534,
											-0.001748916660953079,
											-0.0018338077741610053,
											-0.0019175368350858786,
											-0.0019996930673129537,
											-0.0020798432338825492,
											-0.002157587751763436,
											-0.002232608460366929,
											-0.002304619372130937,
											-0.0023732173778740827,
											-0.002437803585555283,
											-0.0024977886418435834,
											-0.002553057804465319,
											-0.0026043383338299176,
											-0.0026530766140401194,
											-0.0027008248997832094,
											-0.002748589572429841,
											-0.0027966216908956025,
											-0.0028447088785868617,
											-0.002892612777509076,
											-0.0029402857015901774,
											-0.002987809674789372,
											-0.0030352502006511413,
											-0.0030825978799660773,
											-0.0031298071006444924,
											-0.0031768492702406734,
											-0.0032237140818004197,
											-0.003270391247803376,
											-0.003316870502931295,
											-0.0033631416068333185,
											-0.003409194346887512,
											-0.0034550185409577988,
											-0.0035006040401454703,
											-0.003545940731534422,
											-0.0035910185409293214,
											-0.0036358274355858945,
											-0.003680357426932525,
											-0.0037245985732823786,
											-0.0037685409825351963,
											-0.003812174814867924,
											-0.0038554902854134204,
											-0.0038984776669264186,
											-0.003941127292435983,
											-0.003983429557883634,
											-0.0040253749247463905,
											-0.004066953922643845,
											-0.004108157151928578,
											-0.004148975286259078,
											-0.004189399075154449,
											-0.004229419346530119,
											-0.0042690270092137625,
											-0.004308213055440717,
											-0.0043469685633281095,
											-0.004385284699326959,
											-0.0044231527206515485,
											-0.004460563977685258,
											-0.004497509916362198,
											-0.0045339820805238825,
											-0.004569972114250288,
											-0.004605471764164584,
											-0.0046404728817108,
											-0.00467496742540376,
											-0.004708947463050578,
											-0.004742405173943054,
											-0.004775332851020374,
											-0.004807722903001368,
											-0.004839567856485757,
											-0.004870860358023709,
											-0.004901593176153079,
											-0.004931759203403717,
											-0.004961351458268272,
											-0.004990363087138839,
											-0.0050187873662088794,
											-0.005046617703339851,
											-0.005073847639891992,
											-0.005100470852518701,
											-0.005126481154923975,
											-0.005151872499582345,
											-0.005176638979420777,
											-0.005200774829462038,
											-0.005224274428429057,
											-0.005247132300309785,
											-0.005269343115882067,
											-0.005290901694198076,
											-0.005311803004027842,
											-0.005332042165261435,
											-0.005351614450269419,
											-0.0053705152852210536,
											-0.0053887402513599775,
											-0.005406285086236909,
											-0.005423145684898998,
											-0.00543931810103551,
											-0.005454798548079463,
											-0.005469583400264821,
											-0.005483669193639041,
											-0.005497052627030528,
											-0.005509730562970855,
											-0.005521700028571366,
											-0.005532958216353924,
											-0.0055435024850355365,
											-0.005553330360266657,
											-0.005562439535322881,
											-0.005570827871749897,
											-0.012824968597688804, // 0
											-0.012908025440816259, // 1
											0.0006191051835693005, // 2
											0.016909766071218503, // 3
											0.00914841287824039, // 4
											-0.03238987587032767, // 5
											-0.067835124047685, // 6
											-0.028054412348627822, // 7
											0.11138189092238611, // 8
											0.2794369853645029, // 9
											0.35539770413814553, // 10
											0.2794369853645029, // 11
											0.11138189092238615, // 12
											-0.02805441234862782, // 13
											-0.06783512404768503, // 14
											-0.03238987587032766, // 15
											0.009148412878240392, // 16
											0.01690976607121851, // 17
											0.0006191051835693014, // 18
											-0.012908025440816259, // 19
											-0.012824968597688806, // 20
											-0.005570827871749897, // 21
											-0.005562439535322882, // 22
											-0.005553330360266657, // 23
											-0.0055435024850355365, // 24
											-0.005532958216353922, // 25
											-0.005521700028571365, // 26
											-0.005509730562970855, // 27
											-0.005497052627030529, // 28
											-0.00548366919363904, // 29
											-0.005469583400264823, // 30
											-0.005454798548079462, // 31
											-0.005439318101035512, // 32
											-0.0054231456848989985, // 33
											-0.005406285086236909, // 34
											-0.005388740251359978, // 35
											-0.005370515285221052, // 36
											-0.005351614450269419, // 37
											-0.005332042165261437, // 38
											-0.005311803004027842, // 39
											-0.005290901694198076, // 40
											-0.005269343115882067, // 41
											-0.0052471323003097856, // 42
											-0.005224274428429058, // 43
											-0.0052007748294620355, // 44
											-0.005176638979420776, // 45
											-0.005151872499582346, // 46
											-0.005126481154923974, // 47
											-0.0051004708525187, // 48
											-0.005073847639891994, // 49
											-0.005046617703339851, // 50
											-0.005018787366208879, // 51
											-0.004990363087138838, // 52
											-0.004961351458268272, // 53
											-0.004931759203403717, // 54
											-0.004901593176153079, // 55
											-0.00487086035802371, // 56
											-0.004839567856485758, // 57
											-0.004807722903001366, // 58
											-0.004775332851020375, // 59
											-0.004742405173943054, // 60
											-0.004708947463050579, // 61
											-0.004674967425403761, // 62
											-0.004640472881710802, // 63
											-0.004605471764164583, // 64
											-0.004569972114250288, // 65
											-0.004533982080523881, // 66
											-0.004497509916362197, // 67
											-0.004460563977685259, // 68
											-0.004423152720651549, // 69
											-0.00438528469932696, // 70
											-0.0043469685633281095, // 71
											-0.004308213055440719, // 72
											-0.0042690270092137625, // 73
											-0.00422941934653012, // 74
											-0.00418939907515445, // 75
											-0.0041489752862590755, // 76
											-0.004108157151928578, // 77
											-0.004066953922643846, // 78
											-0.004025374924746392, // 79
											-0.003983429557883634, // 80
											-0.003941127292435983, // 81
											-0.00389847766692642, // 82
											-0.003855490285413421, // 83
											-0.0038121748148679238, // 84
											-0.003768540982535195, // 85
											-0.0037245985732823786, // 86
											-0.0036803574269325253, // 87
											-0.003635827435585893, // 88
											-0.003591018540929322, // 89
											-0.0035459407315344207, // 90
											-0.0035006040401454703, // 91
											-0.0034550185409577996, // 92
											-0.003409194346887512, // 93
											-0.0033631416068333185, // 94
											-0.0033168705029312947, // 95
											-0.0032703912478033764, // 96
											-0.0032237140818004197, // 97
											-0.003176849270240674, // 98
											-0.0031298071006444937, // 99
											-0.0030825978799660773, // 100
											-0.0030352502006511417, // 101
											-0.002987809674789371, // 102
											-0.002940285701590178, // 103
											-0.0028926127775090755, // 104
											-0.002844708878586862, // 105
											-0.002796621690895603, // 106
											-0.00274858957242984, // 107
											-0.0027008248997832094, // 108
											-0.0026530766140401185, // 109
											-0.002604338333829918, // 110
											-0.0025530578044653186, // 111
											-0.0024977886418435843, // 112
											-0.002437803585555283, // 113
											-0.002373217377874083, // 114
											-0.002304619372130936, // 115
											-0.0022326084603669287, // 116 
											-0.002157587751763437, // 117
											-0.0020798432338825492, // 118
											-0.0019996930673129537, // 119
											-0.001917536835085879, // 120
											-0.0018338077741610057, // 121
											-0.001748916660953079, // 122
											-0.0016632510814436532, // 123
											-0.0015771922224975246, // 124
											-0.0014911127790843014, // 125
											-0.001405374948749902, // 126
											-0.0013203285240687172, // 127
											-0.0012363090930936362, // 128
											-0.0011536363570547297, // 129
											-0.0010726125737430434, // 130
											-0.0009935211341590986, // 131
											-0.0009166252791117796, // 132
											-0.0008421669615281477, // 133
											-0.0007703658592841325, // 134
											-0.0007014185423960577, // 135
											-0.0006354977974295589, // 136
											-0.0005727521109917913, // 137
											-0.0005133053131809122, // 138
											-0.00045725638087980763, // 139
											-0.0004046793998047836, // 140  
											-0.0003556236832603827, // 141
											-0.0003101140446142669, // 142
											-0.00026815121959683665, // 143
											-0.00022971243365413403, // 144
											-0.00019475210874479333, // 145
											-0.00016320270317704753, // 146
											-0.00013497567733463257, // 147
											-0.0001099625774449683, // 148
											-8.803622890309957E-05, // 149
											-6.905203008392973E-05, // 150
											-5.2851384127822526E-05, // 151
											-3.926207955624044E-05, // 152
											-2.809341339654081E-05, // 153
											-1.9135261236064084E-05, // 154
											-1.2169266006132433E-05, // 155
											-6.986855165888554E-06, // 156
											-3.3917507200977017E-06, // 157
											-1.1701625631743845E-06, // 158
											-4.668683140821384E-08, // 159
											3.256760335887229E-07, // 0
											3.097969632112019E-07,
											1.903984577405199E-07,
											1.110997216423117E-07,
											8.854581246077486E-08,
											8.326736502551613E-08,
											6.595107947180895E-08,
											3.7928101694874466E-08,
											1.4175822553110156E-08,
											2.605331853972924E-09,
											0
										};
		#endregion

		#region const data

		/// <summary>
		/// Tap count. It must match the length of the filter array, and being odd gives one middle
		/// tap that lines up with the pivot sample.
		/// </summary>
		private const int N_FLTR = 321;
		/// <summary>
		/// Integer division gives 321 / 2 = 160, so each output reaches 160 samples before and 160
		/// after its pivot, and the middle tap sits at index 160.
		/// </summary>
		public const int N_HLF_FLTR = N_FLTR / 2;

		#endregion

		#region public members

		/// <summary>
		/// Number of samples at each end of the input whose output draws on repeated edge samples
		/// rather than real neighbours. It equals the filter's one-sided reach.
		/// </summary>
		public static int EndZoneLength
		{
			get { return N_HLF_FLTR; }
		}

		/// <summary>
		///	Compute the bracketing supporting filter, given a segment of ECG,
		/// and the data interval being requested.  Output args indicates
		///	the available and requested data intervals.
		/// </summary>
		/// <param name="n_samples_in_data">Length of data in the segment</param>
		/// <param name="offset">Requested Sample Offset</param>
		/// <param name="count">Requested Sample Count</param>
		/// <param name="bracket_start">Offset of earliest possible data sample</param>
		/// <param name="bracket_len">Maximum length of output data window</param>
		/// <param name="data_offset">Offset of first requested sample</param>
		/// <param name="data_len">Number of available requested samples</param>
		public static void GetDataBracket(
			int n_samples_in_data,
			int offset,
			int count,
			out int bracket_start,
			out int bracket_len,
			out int data_offset,
			out int data_len)
		{

			// Reach back one half-filter before the requested offset so that the first requested
			// output is computed from real preceding samples, not padding.
			bracket_start = offset - N_HLF_FLTR;
			if (bracket_start < 0)
			{
				// Near the start of the segment there is nothing earlier to load, and the filter
				// pads with the first sample instead. Example: offset 100 gives 100 - 160 = -60,
				// which is clamped to 0.
				bracket_start = 0;
			}

			// endpoint of data
			int data_end = Math.Min(offset + count, n_samples_in_data);

			// length of data
			data_len = Math.Max(data_end - offset, 0);

			// Position of the first requested sample inside the bracket, which is the offset to
			// pass on to Apply. Example: n = 1000, offset 100, count 50 gives bracket_start 0 and
			// data_offset 100. With offset 500 the bracket starts at 340, so data_offset is 160.
			data_offset = offset - bracket_start;

			// The tail is extended by one half-filter past the last requested sample but never
			// beyond the segment. Example: n = 1000, offset 100, data_len 50 gives min(310, 1000)
			// = 310. With n = 550, offset 500, count 100, data_len is 50 and the end is min(710,
			// 550) = 550.
			int bracket_end = Math.Min(offset + data_len + N_HLF_FLTR, n_samples_in_data);

			// In those examples the bracket length is 310 - 0 = 310 and 550 - 340 = 210. When
			// offset is at or past n_samples_in_data, data_len is 0 and the bracket can shrink to
			// nothing or below.
			bracket_len = bracket_end - bracket_start;
		}

		/// <summary>
		/// Apply high-pass filter to segment data.
		/// Caller must take responsibility for boundary conditions.
		/// </summary>
		/// <param name="raw_data">Input data (unfiltered)</param>
		/// <param name="raw_len">Length of input data</param>
		/// <param name="offset">Index of first sample</param>
		/// <param name="count">Requested sample count</param>
		/// <param name="out_data">Filtered output</param>
		/// <param name="out_offset">Offset within output</param>
		/// <returns>The number of processed samples.</returns>
		public static int Apply(
			int[] raw_data,
			int raw_len,
			int offset,
			int count,
			int[] out_data,
			int out_offset)
		{

			// Never produce more outputs than there are input samples from offset onward. Example:
			// raw_len 200, offset 150, count 100 gives min(50, 100) = 50.
			int nsamp = Math.Min(raw_len - offset, count);
			// An offset at or beyond raw_len, or a negative count, yields 0, so nothing is written
			// and 0 is returned.
			nsamp = Math.Max(nsamp, 0);

			if (nsamp > 0)
			{
				// A new instance is made for every call because the instance fields hold the
				// buffer and index range for the whole pass. Sharing one instance between
				// overlapping calls would mix up those values.
				EcgH09166Filter f = new EcgH09166Filter();
				// The valid range is the whole input, 0 through raw_len - 1, so only reads past
				// either end of raw_data are padded. offset indexes raw_data directly, which is
				// why a caller using GetDataBracket passes data_offset here. out_data must hold
				// out_offset + nsamp entries.
				f.Apply(raw_data, 0, raw_len - 1, offset, nsamp, out_data, out_offset);
			}

			// The caller learns how many output slots were filled, which may be fewer than count.
			return nsamp;
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Input buffer and inclusive valid index range, set only for the duration of the instance
		/// Apply so that getInData can clamp without extra parameters.
		/// </summary>
		private int[] mIn_buf;
		private int mFirstDataIdx;
		private int mLastDataIdx;

		/// <summary>
		/// Padding rule: any index before mFirstDataIdx returns the first valid sample, and any
		/// index after mLastDataIdx returns the last. For example, with range 0..199, index -5
		/// reads in_buf[0] and index 230 reads in_buf[199].
		/// </summary>
		private int getInData(int idx)
		{
			if (idx < mFirstDataIdx)
			{
				return mIn_buf[mFirstDataIdx];
			}

			if (idx > mLastDataIdx)
			{
				return mIn_buf[mLastDataIdx];
			}

			return mIn_buf[idx];
		}
		
		/// <summary>
		/// Filters target_len samples starting at target_idx and writes them to out_buf from
		/// out_idx onward. first_data_idx and last_data_idx bound which input entries are treated
		/// as real. No bounds checks are made on out_buf.
		/// </summary>
		public void Apply(
			int[] in_buf,
			int first_data_idx,
			int last_data_idx,
			int target_idx,
			int target_len,
			int[] out_buf,
			int out_idx)
		{
			// The try/finally drops the buffer reference even when writing to out_buf throws, so
			// the instance does not keep the caller's array alive.
			try
			{
				mIn_buf = in_buf;
				mFirstDataIdx = first_data_idx;
				mLastDataIdx = last_data_idx;

				// target_idx and out_idx advance together, so outputs land contiguously in the
				// same order as the input samples.
				while (target_len-- > 0)
				{
					out_buf[out_idx++] = DotProduct(target_idx++);
				}
			}
			finally
			{
				mIn_buf = null;
			}
		}

		/// <summary>
		/// Apply filter to one sample.
		/// </summary>
		/// <param name="idx">Index of pivot sample</param>
		/// <returns>Filtered output sample</returns>
		private int DotProduct(int idx)
		{
			// Shift to the oldest sample in the window. Example: pivot 10 starts at -150, and tap
			// 160 then lands back on sample 10.
			idx -= N_HLF_FLTR;
			double a = 0;
			for (int fi = 0; fi < N_FLTR; fi++)
			{
				// Out-of-range indexes are clamped by getInData, so a window near either end
				// repeats the edge value instead of failing.
				a += filter[fi] * getInData(idx);
				++idx;
			}

			// Math.Round defaults to banker's rounding, so a sum of exactly 2.5 becomes 2 and 3.5
			// becomes 4.
			return (int)Math.Round(a);
		}

		#endregion
	}
}
