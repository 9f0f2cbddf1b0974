/*
 * Exposes the integer Minute and Wochentag columns of the base schedule as a TimeSpan and a
 * DayOfWeek.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Worker
{
	public class ScheduleEntity : ScheduleEntityBase
	{
		public TimeSpan Time
		{
			get => TimeSpan.FromMinutes(Minute);
			// The cast to int truncates, so 1:30:45 (90.75 minutes) stores 90 and reads back as
			// 1:30:00.
			set => Minute = (int) value.TotalMinutes;
		}

		public DayOfWeek Weekday
		{
			get => (DayOfWeek) Wochentag;
			set => Wochentag = (int) value;
		}
	}
}
