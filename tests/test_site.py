"""Tests of the Challan Details page over HTTP, as a browser uses it.

Starts the site with start.sh on a site folder of its own, whose web.config names the database
challan_test, puts its own rows in, and ends the processes that it started by their ids.
Run: python3 tests/test_site.py
"""
import glob, os, re, subprocess, sys, tempfile, urllib.parse, urllib.request

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
DB, PORT = "challan_test", 8090


def sql(statements):
    subprocess.run(["mariadb", DB, "-e", statements], check=True)


def hidden(html, name):
    return re.search(r'name="%s" id="%s" value="([^"]*)"' % (name, name), html).group(1)


def texts(html):
    return re.findall(r'_txt"[^>]*>([^<]*)</a>', html)


class Page:
    """The page as a browser holds it: a GET, then callbacks and postbacks with its form's fields."""

    def __init__(self):
        self.html = urllib.request.urlopen(URL).read().decode()
        self.validation = hidden(self.html, "__EVENTVALIDATION")

    def post(self, fields):
        fields["__VIEWSTATE"] = hidden(self.html, "__VIEWSTATE")
        return urllib.request.urlopen(URL, urllib.parse.urlencode(fields).encode()).read().decode()

    def expand(self, path, value):
        """The TreeView's callback for expanding a node; returns the children's HTML."""
        answer = self.post({"__CALLBACKID": "TreeView1", "__CALLBACKPARAM": "%s|%s|||" % (path, value)})
        length, rest = answer.split("|", 1)
        self.validation = rest[:int(length)]
        return rest[int(length):]

    def click(self, path, expanded):
        """Clicking a node's text, with the nodes that the browser had expanded."""
        return self.post({"__EVENTVALIDATION": self.validation, "__EVENTTARGET": "TreeView1",
                          "__EVENTARGUMENT": "sel|" + path, "TreeView1_ExpandStates": expanded,
                          "TreeView1_PopulatedStates": expanded})


def empty_tables():
    sql("DELETE FROM tbChallanItems; DELETE FROM tbChallanMaster; DELETE FROM tbCustMaster")


def put_rows():
    sql("INSERT INTO tbCustMaster (CustID, CustNm) VALUES (11, 'Acme'), (12, 'Beta');"
        "INSERT INTO tbChallanMaster (ChallanID, CustID, Cust_Challanno) VALUES (21, 11, 'CH-A1'), (22, 12, 'CH-B1'), (23, 11, 'CH-A2');"
        "INSERT INTO tbChallanItems (ItemID, ChallanID, ItemNm) VALUES (31, 21, 'Bolt'), (32, 23, 'Nut'), (33, 22, 'Gear'), (34, 23, 'Washer');")


def test_open_page_shows_root_collapsed():
    html = Page().html
    assert texts(html) == ["Customers"]
    assert '<span id="TreeView1_0" style="display:none;"></span>' in html


def test_expand_root_shows_customers():
    assert texts(Page().expand("0", "Customers")) == ["Acme", "Beta"]


def test_expand_customer_shows_its_challans():
    assert texts(Page().expand("0_0", "11")) == ["CH-A1", "CH-A2"]


def test_expand_challan_shows_its_items():
    assert texts(Page().expand("0_0_1", "23")) == ["Nut", "Washer"]


def test_click_node_selects_and_expands_it():
    page = Page()
    page.expand("0", "Customers")
    html = page.click("0_1", "|0|")
    assert texts(html) == ["Customers", "Acme", "Beta", "CH-B1"]
    assert hidden(html, "TreeView1_ExpandStates") == "|0|0_1|"


def test_empty_levels_add_no_children():
    sql("DELETE FROM tbChallanMaster WHERE CustID = 12")
    page = Page()
    assert texts(page.expand("0_1", "12")) == []
    assert texts(page.expand("0_0_1_0", "31")) == []
    empty_tables()
    assert texts(Page().expand("0", "Customers")) == []


def main():
    global URL
    site = tempfile.mkdtemp()
    for name in ("bin", "MasterForms", "Global.asax"):
        os.symlink(os.path.join(ROOT, "site", name), os.path.join(site, name))
    with open(os.path.join(ROOT, "site", "web.config")) as source, open(os.path.join(site, "web.config"), "w") as config:
        config.write(source.read().replace("Database=challan;", "Database=%s;" % DB))
    started = subprocess.run(["bash", os.path.join(ROOT, "start.sh"), site, DB, str(PORT)], stdout=subprocess.PIPE, text=True)
    passed = failed = 0
    try:
        URL = started.stdout.split()[-1]
        empty_tables()
        put_rows()
        for name, test in [(n, t) for n, t in globals().items() if n.startswith("test_")]:
            try:
                test()
                passed += 1
                print("PASS", name)
            except Exception as error:
                failed += 1
                print("FAIL", name, repr(error))
    finally:
        for pid_file in glob.glob("/tmp/challan-%d/*.pid" % PORT):
            with open(pid_file) as pids:
                subprocess.run(["kill", pids.read().strip()])
            os.remove(pid_file)
    print("%d passed, %d failed" % (passed, failed))
    return 1 if failed or started.returncode else 0


if __name__ == "__main__":
    sys.exit(main())
