using System;
using System.Collections.Generic;

/// <summary>
/// A whole number of any size, kept in groups of 1000 ("units"), lowest first. Unit 1 is
/// shown as A, unit 2 as B and so on.
/// </summary>
public class BigData {

	List<long>						m_Units				= new List<long>();

	public void Clear() {
		m_Units.Clear();
	}

	long GetUnit(int _iUnit) {
		return _iUnit < m_Units.Count ? m_Units[_iUnit] : 0;
	}

	/// <summary>
	/// Adds _lValue x 1000^_iUnit, carrying into the units above.
	/// </summary>
	public void Add(long _lValue, int _iUnit = 0) {
		for(int i = _iUnit; _lValue > 0; i++) {
			while(m_Units.Count <= i) {
				m_Units.Add(0);
			}
			_lValue += m_Units[i];
			m_Units[i] = _lValue % 1000;
			_lValue /= 1000;
		}
	}

	public void Add(BigData _data) {
		for(int i = 0; i < _data.m_Units.Count; i++) {
			Add(_data.m_Units[i], i);
		}
	}

	/// <summary>
	/// Takes _data away. The caller makes sure that _data is not larger (see CompareTo).
	/// </summary>
	public void Sub(BigData _data) {
		long lBorrow = 0;
		for(int i = 0; i < m_Units.Count; i++) {
			long lValue = m_Units[i] - _data.GetUnit(i) - lBorrow;
			lBorrow = lValue < 0 ? 1 : 0;
			m_Units[i] = lValue + lBorrow * 1000;
		}
	}

	/// <summary>
	/// Multiplies by _fValue from the top unit down. Each unit's fraction is carried to the one
	/// below, and what falls under 1 is dropped: 1A x 0.5 = 500, 500 x 0.1 = 50.
	/// </summary>
	public void Mul(float _fValue) {
		long[] result = new long[m_Units.Count];
		double dFraction = 0;
		for(int i = m_Units.Count - 1; i >= 0; i--) {
			double dValue = m_Units[i] * (double)_fValue + dFraction * 1000;
			result[i] = (long)dValue;
			dFraction = dValue - result[i];
		}
		m_Units.Clear();
		for(int i = 0; i < result.Length; i++) {
			Add(result[i], i);
		}
	}

	/// <summary>
	/// Adds _data x _lCount.
	/// </summary>
	public void Mul(BigData _data, long _lCount) {
		for(int i = 0; i < _data.m_Units.Count; i++) {
			Add(_data.m_Units[i] * _lCount, i);
		}
	}

	public BigData GetData() {
		BigData data = new BigData();
		data.m_Units.AddRange(m_Units);
		return data;
	}

	/// <summary>
	/// Less than 0 when this is smaller than _data, 0 when equal, more than 0 when larger.
	/// </summary>
	public int CompareTo(BigData _data) {
		for(int i = Math.Max(m_Units.Count, _data.m_Units.Count) - 1; i >= 0; i--) {
			if(GetUnit(i) != _data.GetUnit(i)) {
				return GetUnit(i) < _data.GetUnit(i) ? -1 : 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Three figures at most, cut and not rounded, and the unit's letter: 950, 1.23A, 45.6B, 123C.
	/// </summary>
	public override string ToString() {
		int iTop = m_Units.Count - 1;
		while(iTop > 0 && m_Units[iTop] == 0) {
			iTop--;
		}
		if(iTop <= 0) {
			return GetUnit(0).ToString();
		}
		long lTop = m_Units[iTop];
		long lFraction = m_Units[iTop - 1] / (lTop < 10 ? 10 : lTop < 100 ? 100 : 1000);
		string strFraction = lTop < 10 ? lFraction.ToString("00") : lFraction.ToString();
		string strValue = lTop < 100 ? (lTop + "." + strFraction).TrimEnd('0').TrimEnd('.') : lTop.ToString();
		return strValue + (char)('A' + iTop - 1);
	}
}
