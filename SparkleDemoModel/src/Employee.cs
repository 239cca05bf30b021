/*
 * Extends Person with employment details: an employee identifier, a joining date, a job type and a
 * salary, each exposed as a settable property.
 */
using Sparkle.Lib;

namespace Sparkle.Demo.Model
{
    public class Employee : Person
    {
        string empId;
        Date doj;
        /// <summary>
        /// NotSet is the enum's zero value, so it marks a job type that was never chosen.
        /// </summary>
        private JobType _jobType = JobType.NotSet;
        double salary;

        public string EmpId
        {
            get { return empId; }
            set { empId = value; }
        }

        public Date DOJ
        {
            get { return doj; }
            set { doj = value; }
        }

        public JobType JobType
        {
            get
            {
                return _jobType;
            }
            set
            {
                _jobType = value;
            }
        }

        public double Salary
        {
            get { return salary; }
            set { salary = value; }
        }

    }
}
